/*
 * Saves the starting local position at wake; on enable, changes the layout only for the object
 * named level 10.
 */
using UnityEngine;

public class SetPosition : MonoBehaviour {

	public Vector3 defaultPosition;

	void Awake(){
		defaultPosition = transform.localPosition;
	}

	void Start () {

	}

	void OnEnable(){
		if (gameObject.name == "level 10") {
			// Shows children 4, 5 and 6, then hides the first three children of the tray's second
			// child.
			for( int i = 4 ; i < 7 ; i ++){
				transform.GetChild (i).gameObject.SetActive (true);
			}
			for( int j = 0 ; j < 3 ; j ++){
				MoveTool.instance.tray.transform.GetChild(1).GetChild (j).gameObject.SetActive (false);
			}
		}
	}


}
