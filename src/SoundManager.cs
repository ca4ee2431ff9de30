using UnityEngine;

public class SoundManager : MonoBehaviour {

	void Start () {
	}

	/// <summary>
	/// Runs on every enable, so a task or sound change shows up the next time this object is
	/// enabled.
	/// </summary>
	void OnEnable(){
		// Task can use to check if play sound or not
		if (UIController.instance.currentTaskType == TaskType.Brush ||
			UIController.instance.currentTaskType == TaskType.Eat||
			!UIController.instance.isSoundOn) {
			GetComponent<AudioSource> ().enabled = false;
		} else {
			GetComponent<AudioSource> ().enabled = true;
		}
	}
	
	void Update () {

	}
}
