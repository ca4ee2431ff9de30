/*
 * Either blinks the sprite, hiding it for 0.2 of every 0.5 seconds, or eases its scale from 1
 * toward 2 and snaps back to 1 past 1.9, which makes it pulse.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

	SpriteRenderer thisRenderer;
	public bool isBlink = false;
	void Start () {
	
	}
	void Awake(){
		thisRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update () {
		if (isBlink) {
			if (Time.fixedTime % 0.5 < 0.2) {
				thisRenderer.enabled = false;
			} else {
				thisRenderer.enabled = true;
			}

		}else{
			if(this.transform.localScale.x > 1.9f){
				this.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(2f, 2f, 1f), 2f * Time.deltaTime);

		}
	}
}
