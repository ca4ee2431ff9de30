// Stand-in for the outside helper script Mathfx: the two functions that DrawingControllerIndividual.PaintLine calls,
// written from that caller.
using UnityEngine;

public static class Mathfx
{
	// The point of the segment from lineStart to lineEnd that is nearest to point.
	public static Vector2 NearestPointStrict (Vector2 lineStart, Vector2 lineEnd, Vector2 point)
	{
		Vector2 line = lineEnd - lineStart;
		float length = line.sqrMagnitude;
		if (length == 0f)
			return lineStart;
		Vector2 toPoint = point - lineStart;
		float t = Mathf.Clamp01 ((toPoint.x * line.x + toPoint.y * line.y) / length);
		return lineStart + line * t;
	}

	// 1 at the centre, falling to 0 at the radius and beyond.
	public static float GaussFalloff (float distance, float inRadius)
	{
		return Mathf.Clamp01 (1f - distance / inRadius);
	}
}
