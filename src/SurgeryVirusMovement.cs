/*
 * Moves a sprite around a square area by turning toward a random point within 1.5 of the origin on
 * x and y, travelling there, then picking another point. A coroutine flips between two move
 * sprites every 0.3 seconds until VirusDie stops it, shows the die sprite and effect child, and
 * deactivates the object half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurgeryVirusMovement : MonoBehaviour {

	public Sprite[] moveSprite;
	public Sprite dieSprite;
	SpriteRenderer thisRenderer;
	BoxCollider2D thisCollider;

	float counter;

	Vector3 destination ;


	public int randValue;
	IEnumerator move ;

	public bool isDie;

	public bool startMove;
	float changeSpriteSpeed = 0.3f;

	public float speed = 3f;

	float minValue = -1.5f;
	float maxValue = 1.5f;
	public float angle ;

	void Awake(){
		thisRenderer = GetComponent<SpriteRenderer> ();

	}
	void OnEnable () {

		thisRenderer.sprite = moveSprite [0];
		thisCollider = GetComponent<BoxCollider2D> ();
		randValue = Random.Range (1, 5);
		move = Movement (changeSpriteSpeed);
		StartCoroutine (move);
		destination = new Vector3 (Random.Range (minValue, maxValue), Random.Range (minValue, maxValue), 0f);
	}
	void Update () {

		if (!isDie) {

			if (startMove) {
				transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);

			}
			else{
				// Heading from the current position to the destination, with Atan2's range of -180
				// to 180 mapped to 0 to 360, so -90 becomes 270.
				angle = GetAngleOfLineBetweenTwoPoints (transform.position, destination);

				if (angle < 0) {
					angle = 360 + angle;
				}
				Vector3 newAngle = new Vector3 (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, angle);
				// Lerps toward the target z angle each frame; once within 0.01 it snaps to it and
				// sets startMove, so the virus turns before it travels.
				if (Vector3.Distance (transform.eulerAngles, newAngle) > 0.01f) {
					transform.eulerAngles = Vector3.Lerp (transform.rotation.eulerAngles, newAngle, 3f * Time.deltaTime);

				} else {
					startMove = true;
					transform.eulerAngles = newAngle;
				}
			}


			// On arrival (squared distance under 0.001) the turning phase restarts with a new
			// random target; the loop repeats only if that point lands on the current position.
			while (V3Equal (transform.position, destination)) {
				startMove = false;
				destination = new Vector3 (Random.Range (minValue, maxValue), Random.Range (minValue, maxValue), 0f);
			}

		}
	}

	public void VirusDie(){
		//show die effect
		isDie = true;
		// Stopping the stored coroutine halts the sprite flipping, so the die sprite stays shown.
		StopCoroutine (move);
		thisRenderer.sprite = dieSprite;
		thisCollider.enabled = false;
		transform.GetChild (0).gameObject.SetActive (true);
		Invoke ("DisableDieEffect", 0.5f);

	}


	IEnumerator Movement(float waitSec){

		yield return new WaitForSeconds (waitSec);

		thisRenderer.sprite = moveSprite [1];
		yield return new WaitForSeconds (waitSec);

		thisRenderer.sprite = moveSprite [0];
		// Each cycle starts a fresh coroutine and stores it in move, so VirusDie stops the one
		// that is running.
		move = Movement(changeSpriteSpeed);
		StartCoroutine (move);
	}

		
	float CalculateAngle (Vector3 nextPos){

		Vector3 targetDir = transform.position - nextPos; 
		Vector3 forward = transform.forward;  
		float angle = GetAngleOfLineBetweenTwoPoints  (targetDir, forward);

		return angle;
	}
	public float  GetAngleOfLineBetweenTwoPoints(Vector3 p1, Vector3 p2)
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		return Mathf.Atan2(yDiff, xDiff) * Mathf.Rad2Deg;
	}
	public bool V3Equal( Vector3 a, Vector3 b){
		return Vector3.SqrMagnitude(a - b) < 0.001f;
	}

	public bool V3EqualForRotation( Vector3 a, Vector3 b){
		Debug.Log (Vector3.SqrMagnitude(a - b));
		return Vector3.SqrMagnitude(a - b) < 0.1f;
	}

	void DisableDieEffect(){
		transform.GetChild (0).gameObject.SetActive (false);
		gameObject.SetActive (false);
	}
}
