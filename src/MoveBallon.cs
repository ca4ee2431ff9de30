/*
 * Floats the object upward at 14 units per second from its Awake position, switching it off above
 * height 9; re-enabling restarts it.
 */
using UnityEngine;
public class MoveBallon: MonoBehaviour {

	Vector3 defaultPosition;

	void Awake()
	{
		defaultPosition = transform.position;
	}
	void OnEnable()
	{
		transform.position = defaultPosition;
	}
	// Update is called once per frame
	void Update () {
		transform.Translate(Time.deltaTime*14*Vector3.up);
		if(transform.position.y > 9)
		{
			gameObject.SetActive (false);
		}
	}
}
