/*
 * Lets the player drag tool objects with the mouse through a singleton reached via instance. A
 * press raycasts for objects tagged tool and applies per-tool setup by name. Holding drags the
 * tool, either following the pointer or keeping the grab offset, within clamped bounds. Release
 * undoes that setup and, for most tools, starts a glide back to the stored default position.
 * Dragging the microscope or xray into blinkScope's circle sets isContain, which slides it to a
 * fixed point and then switches MainGamePlay UI children.
 */
using UnityEngine;

public class MoveTool : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so the last MoveTool to wake is the one other scripts see.
	/// </summary>
	public static MoveTool instance;
	public GameObject blinkScope;
	public GameObject selectedObject;
	public GameObject tray;

	public GameObject laserTarget;
	public ParticleEmitter liceParticleEffect;
	Vector3  touchPosition;
	Vector3 defaultPosition;
	/// <summary>
	/// Gap between the pointer and the object's centre, so offset-dragged tools don't jump to the
	/// pointer.
	/// </summary>
	Vector3  offset;
	Vector3 destinationPoint;

	public Sprite[] hairBrush;
	public Sprite[] forcep;
	public Sprite[] nailCutterSprite;
	/// <summary>
	/// startLerp keeps the selected object gliding home every frame until the next press clears it.
	/// </summary>
	public bool startLerp;
	public bool isContain;
	public bool toolSelected;
	public bool isCaptured;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{


		if(isContain)
		{
			// Moves 6×deltaTime of the remaining gap each frame, about 0.1 at 60 fps, so it eases
			// in and snaps once within 0.01 on x.
			selectedObject.transform.position = Vector3.Lerp (selectedObject.transform.position,destinationPoint,6*Time.deltaTime);
			if(Mathf.Abs( (destinationPoint.x - selectedObject.transform.position.x)) <= 0.01f)
			{

				// Showing child 1 also blocks new presses through the check below, so no tool can
				// be grabbed while it is visible.
				UIController.instance.dCanvas ["MainGamePlay"].transform.GetChild (0).gameObject.SetActive (false);
				UIController.instance.dCanvas ["MainGamePlay"].transform.GetChild (1).gameObject.SetActive (true);
				UIController.instance.dCanvas ["MainGamePlay"].transform.GetChild (4).gameObject.SetActive (true);
				UIController.instance.dCanvas ["MainGamePlay"].transform.GetChild (4).gameObject.GetComponent<Animation> ().Play ("Slide Hand");
				UIController.instance.sliderHolder.GetComponent<RectTransform> ().anchoredPosition = UIController.instance.sliderDefaultPosition;
				selectedObject.transform.position = destinationPoint;

				isContain = false;
				toolSelected = false;
				// Clearing selectedObject ends containment, and the drag and release blocks skip
				// while it is null.
				selectedObject = null;
			}

		}
		// Presses are ignored while UIController's particle effect or MainGamePlay child 1 is
		// active, or skip was clicked.
		if(Input.GetMouseButtonDown(0) && !UIController.instance.particleEffect.gameObject.activeInHierarchy &&
			!UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(1).gameObject.activeInHierarchy &&
			!UIController.instance.isSkipButtonClicked)
		{
			
			RaycastHit2D[] Hit = Physics2D.GetRayIntersectionAll(Camera.main.ScreenPointToRay(Input.mousePosition));
			    
				if (Hit != null) {
					for (int i = 0; i < Hit.Length; i++) {
					// Every hit is scanned, so if several tool colliders overlap, the last one in
					// the array becomes selectedObject.
					if (Hit [i].collider.transform.tag == "tool") {
						toolSelected = true;
						startLerp = false;
							selectedObject = Hit [i].collider.transform.gameObject;
							// Home position comes from the tool's SetPosition component, which
							// each tagged tool needs here.
							defaultPosition = selectedObject.GetComponent<SetPosition> ().defaultPosition;
							if (selectedObject.name == "hand shower") {
								selectedObject.transform.GetChild (0).gameObject.SetActive (true);
							if (UIController.instance.isSoundOn) {
								selectedObject.transform.GetChild (0).GetComponent<AudioSource> ().enabled = true;
							} else {
								selectedObject.transform.GetChild (0).GetComponent<AudioSource> ().enabled = false;
							}
							}
							if (selectedObject.name == "dryer") {
							if (UIController.instance.isSoundOn) {
								selectedObject.GetComponent<AudioSource> ().enabled = true;
							} else {
								selectedObject.GetComponent<AudioSource> ().enabled = false;
							}
								selectedObject.GetComponent<AudioSource> ().Play ();
							}

							if (selectedObject.name == "hair brush") {
								selectedObject.GetComponent<SpriteRenderer> ().sprite = hairBrush [1];
							if (UIController.instance.isSoundOn) {
								selectedObject.GetComponent<AudioSource> ().enabled = true;
							} else {
								selectedObject.GetComponent<AudioSource> ().enabled = false;
							}
								selectedObject.GetComponent<AudioSource> ().Play ();
							}
							if (selectedObject.name == "tooth brush") {
								selectedObject.transform.localRotation = Quaternion.Euler (0, 0, 90);
							}
							if (selectedObject.name == "nail cutter") {
								selectedObject.GetComponent<SpriteRenderer> ().sprite = nailCutterSprite [1];
							}
                            if (selectedObject.name == "anti virus bottle" || selectedObject.name == "microscope"||
                                selectedObject.name == "dropper" || selectedObject.name == "xray")
                            {
                                touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                                touchPosition.z = 0;
                                // These tools take their current spot as home, and the offset
                                // keeps the grab point under the pointer.
                                defaultPosition = selectedObject.transform.position;
                                offset = touchPosition - defaultPosition;
                            }
							if (selectedObject.name == "forcep") {
								selectedObject.GetComponent<SpriteRenderer> ().sprite = forcep [1];
							}
					}
						
				}
			}				
		}

		if(Input.GetMouseButton(0) && toolSelected)
		{
			if(selectedObject)
			{
				// Because && binds before ||, the xray takes this branch whether or not isContain
				// is set.
				if(!isContain && selectedObject.name == "microscope" || selectedObject.name == "xray")
				{
					touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					touchPosition.z = 0;
					touchPosition-=offset;
					// Clamped to x −3..3 and y −5.4..5.4; a pointer at (4, −6) with zero offset
					// puts the tool at (3, −5.4).
					selectedObject.transform.position = new Vector3(Mathf.Clamp(touchPosition.x,-3,3),Mathf.Clamp(touchPosition.y,-5.4f,5.4f),touchPosition.z);
					if (selectedObject.transform.GetComponent<BoxCollider2D>().bounds.Intersects
						(blinkScope.transform.GetComponent<CircleCollider2D>().bounds)) {

						// Once the box overlaps blinkScope's circle, the block at the top of
						// Update slides the tool to this level's destination.
						isContain = true;
						if(LevelManager.instance.currentLevelNumber == 6)
						{
							destinationPoint = Vector3.zero;
						}
						else
						{
							destinationPoint = new Vector3(-0.53f, 0.73f,0);
						}
					} 
				}

				else if(selectedObject.name == "anti virus bottle" || selectedObject.name == "dropper")
				{
					touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					touchPosition.z = 0;
					touchPosition-=offset;
					selectedObject.transform.position = new Vector3(Mathf.Clamp(touchPosition.x,-3,3),Mathf.Clamp(touchPosition.y,-5.4f,5.4f),touchPosition.z);
				}
				else
				{
						touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						touchPosition.z = 0;
						// Other tools snap their centre to the pointer, and the hand shower is
						// then held within y −3.4..2.4.
						selectedObject.transform.position = touchPosition;
						if(selectedObject.name == "hand shower")
						{
							selectedObject.transform.position = new Vector3(Mathf.Clamp(touchPosition.x,-3,3),Mathf.Clamp(touchPosition.y,-3.4f,2.4f),touchPosition.z);
						}
				}
			}
		}
		if(Input.GetMouseButtonUp(0) && selectedObject != null && toolSelected)
		{
			toolSelected = false;
			// selectedObject is kept on release so the glide block at the end can still move it
			// home.
			startLerp = true;


			if (selectedObject.name == "hand shower") {
				selectedObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (selectedObject.name == "dryer") {
				selectedObject.GetComponent<AudioSource> ().Pause ();
			}
			if (selectedObject.name == "hair brush") {
				selectedObject.GetComponent<SpriteRenderer> ().sprite = hairBrush [0];
				selectedObject.GetComponent<AudioSource> ().Pause ();
			}
			if (selectedObject.name == "tooth brush") {
				selectedObject.transform.localRotation = Quaternion.Euler (0, 0, 0);
				selectedObject.GetComponent<AudioSource> ().Pause ();
			}
			if (selectedObject.name == "nail cutter") {
				selectedObject.GetComponent<Animator> ().enabled = false;
				selectedObject.GetComponent<SpriteRenderer> ().sprite = nailCutterSprite [0];
			}
			if (selectedObject.name == "forcep") {
				selectedObject.GetComponent<SpriteRenderer> ().sprite = forcep [0];
				// If something was captured, a second child's Lice is released and the tray plays
				// its hide animation.
				if (isCaptured) {
						if(selectedObject.transform.childCount>1)
							selectedObject.transform.GetChild(1).GetComponent<Lice>().ReleaseLice();
						tray.GetComponent<Animation> ().Play ("Hide Tray");
						isCaptured = false;
					}

			}
            if (selectedObject.name == "anti virus bottle" || selectedObject.name == "microscope"||
                selectedObject.name == "dropper" || selectedObject.name == "xray")
            {
                // Offset-dragged tools stay where they are dropped instead of returning home.
                startLerp = false;
            }
			if (selectedObject.name == "sfs") {
				selectedObject.transform.GetChild (0).gameObject.SetActive (false);
			}
		}
		if(startLerp)
		{
			// Each frame covers 5×deltaTime of the remaining distance, so it nears defaultPosition
			// without an exact snap.
			selectedObject.transform.position = Vector3.Lerp (selectedObject.transform.position,defaultPosition,5*Time.deltaTime);
		}
	}
	public void SetDefaultPosition()
	{
		// Moves the Tools child at index 7 to the most recently stored default position.
		DrawingController.instance.Tools.transform.GetChild (7).transform.position = defaultPosition;
	}
									
}
