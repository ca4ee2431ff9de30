/*
 * Once StartMove is called, bounces the object's local position between two points forever, using
 * unscaled time so pauses don't stop it.
 */
using UnityEngine;
using System.Collections;

public class Arrow : MonoBehaviour {

	public Vector3 startPos;
	public Vector3 nextPosition;
	private Vector3 tempPos;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator UpDown(Vector3 start, Vector3 end){
		float t = 0.0f;
		transform.localPosition = start;
		while(!V3Equal(transform.localPosition, end)){
			// The step is largest near t = 0.5 and smallest near 0 and 1, with 0.05 keeping it
			// moving, which eases the motion in and out.
			t += (-Mathf.Abs(0.5f - t) + 0.5f + 0.05f) * Time.unscaledDeltaTime * 4f;
			transform.localPosition = Vector3.Lerp(transform.localPosition, end, t);
			
			yield return 0;
		}
		tempPos = start;
		start = end;
		end = tempPos;
		// Swaps the ends and starts a new coroutine for the return trip.
		StartCoroutine(UpDown(start, end));

	}

	public void StartMove(){
		StartCoroutine(UpDown(startPos, nextPosition));
	}

	public bool V3Equal(Vector3 a, Vector3 b)
	{
		return Vector3.SqrMagnitude(a - b) < 0.001f;
	}
}
