/*
 * On Awake, counts the pixels of the drawing component's original eraser texture whose alpha is
 * not zero, adding them to totalColoredArea.
 */
using UnityEngine;

[RequireComponent (typeof (DrawingControllerIndividual))]
public class PercentageCalculation : MonoBehaviour {

	public int totalColoredArea;
	public int countColorArea;
	public float percentage;

	Texture2D   eraserTexture;
	Color[] originalSoapColors;

	DrawingControllerIndividual drawing;

	void Awake()
	{
		drawing = GetComponent<DrawingControllerIndividual> ();
		eraserTexture		=	drawing.originalEraserTexture;
		originalSoapColors	=	eraserTexture.GetPixels();
		TotalColorsArray (eraserTexture,originalSoapColors);
	}


	public  void TotalColorsArray(Texture2D tex,Color[] colors)
	{
		for(int x = 0; x < tex.height;x++)
		{
			for(int y = 0; y < tex.width; y++)
			{
				// x walks rows and y columns, matching GetPixels' row-by-row layout; calling again
				// adds to the existing total.
				if(colors[x * tex.width + y].a != Color.clear.a)
				{
					totalColoredArea++;
				}    
			}
		}
	}


}
