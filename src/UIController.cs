/*
 * Runs the game's screens and the task flow inside each level. Awake stores every direct child of
 * this canvas by name in dCanvas, and ActivatePageAsString shows one of those pages and runs that
 * page's setup. A level's tasks come from Constant.TASK_PER_LEVEL, with currentTaskIndex for the
 * task in progress and the skipButtonClicked list marking skipped tasks; the task-list and
 * level-clear paths read both. Play begins in TaskButtonClicked, the slider animation in Update
 * finishes the per-level setup, and PlayParticleEffect either ends a task or moves on to the next
 * tool in the soap, water, dryer, comb chain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

	/// <summary>
	/// Set in Awake and read by other scripts; a second controller that wakes later replaces it.
	/// </summary>
	public static UIController instance;

	/// <summary>
	/// Maps a page name to its object and is filled in Awake. Child names must be unique, because
	/// Dictionary.Add throws on a duplicate key. Pages are looked up by string literals such as
	/// "MainGamePlay" throughout this class.
	/// </summary>
	public Dictionary<string,GameObject> dCanvas = new Dictionary<string, GameObject> ();

	[Header ("Set for  all level")]
	public GameObject[] BG;
	/// <summary>
	/// Indexed by currentLevelNumber - 1, as are dryerAnimationPrefab and fullCharacterForPopUp, so
	/// level numbers start at 1.
	/// </summary>
	public GameObject[] characterPrefab;
	public GameObject[] handForNailCut;
	public GameObject[] dryerAnimationPrefab;
	/// <summary>
	/// Its size is set back to 0 by ResetAll whenever a task or tool stage restarts.
	/// </summary>
	public Scrollbar healthBar;
	/// <summary>
	/// Pointing hint. SetPositionForPointingHand sets its LerpHand start and target and shows it.
	/// </summary>
	public  GameObject hand;
	public GameObject characterParent;
	public Sprite[] frontViewSprite;
	public Sprite[] sideViewSprite;
	public Sprite[] frontViewSpriteForBrush;
	public Sprite[] frontViewForEatingAnimation;
	public Sprite[] fullCharacterForPopUp;
	public GameObject House;
	public GameObject levelButton;
	public Text levelNumber;
	public Text info;

	[Header ("Level Start")]
	public GameObject characterLevelStartPopUp;
	public GameObject taskElementForLevelStartPopUp;
	public Sprite[] levelNumbers;
	/// <summary>
	/// Index 0 is shown while sound is on and index 1 while it is off.
	/// </summary>
	public Sprite[] soundButton;
	public Image soundObj;
	public GameObject taskElementForLevelStart;

	[Header ("Level task")]
	public GameObject characterLevelTask;
	public GameObject taskElementForLevelTask;
	public GameObject characterLevelClear;

	[Header ("Level play")]
	public GameObject foodScreen;
	public GameObject defaultTexture;
	public GameObject gameController;
	public GameObject sliderHolder;
	public GameObject skipButton;
	public GameObject SkipPanel;
	public GameObject xRayTool;
	public GameObject surgeryTool; 

	/// <summary>
	/// Anchored position recorded in Awake, before any slide has moved the holder.
	/// </summary>
	public Vector3 sliderDefaultPosition;
	 /// <summary>
	 /// These three fields drive the slide in Update: the current x, the target x, and the growing
	 /// interpolation factor.
	 /// </summary>
	 float panelCurrentPos;
	 float panelNextPos;
	 float moveAmount;
	public ParticleEmitter particleEffect;
	public ParticleSystem completeLevelEffect;
	public GameObject ballon;
	public GameObject[] virus;
	/// <summary>
	/// Set by Slider and cleared by Update once the holder reaches panelNextPos.
	/// </summary>
	bool lerpSlider;

	//private variable 
	Task currentLevelTask;


	//public variables 
	public TaskType currentTaskType;
	/// <summary>
	/// Set to 0 by StartButtonClicked, set by TaskButtonClicked and increased by
	/// NextTaskButtonClicked.
	/// </summary>
	public int currentTaskIndex;
	public GameObject blinkObject;
	public GameObject mouth;
	public Transform waterDrop;
	public string moreAppURL;
	public bool isSoundOn;
	public bool isSkipButtonClicked;
	/// <summary>
	/// Records that the main camera's first child was on when the skip panel opened, so SkipYes or
	/// SkipNo can turn it back on.
	/// </summary>
	bool isMagnifyingCameraActive;

	/// <summary>
	/// Holds one flag per started task. The list is recreated each time the LevelStartPopup page
	/// opens. The RemoveAt/Insert pairs elsewhere replace the entry at currentTaskIndex, so an
	/// entry must already exist there; TaskButtonClicked adds it.
	/// </summary>
	List<bool> skipButtonClicked;

	public AudioSource jingleSound;

	/// <summary>
	/// Awake runs before Start, so dCanvas is filled before Start shows the main menu. Turning
	/// multi-touch off means only one touch is handled at a time.
	/// </summary>
	void Awake () {
		instance = this;
		// Enumerating a RectTransform yields only its direct children, so nested objects do not
		// become pages.
		foreach (RectTransform ob in GetComponent<RectTransform>()) {
			dCanvas.Add (ob.name,ob.gameObject);
		}
		sliderDefaultPosition = sliderHolder.GetComponent<RectTransform> ().anchoredPosition;
		isSoundOn = true;
		Input.multiTouchEnabled = false;
	}

	void Start () {
		ActivatePageAsString ("MainMenu");
	}
	
	void Update () {


		// Forces a full garbage collection every 30th frame.
		if (Time.frameCount % 30 == 0)
		{
			System.GC.Collect();
		}

		if (lerpSlider) {
			// The factor grows by 0.02 per second. panelCurrentPos is overwritten with each new
			// position, so every Lerp starts closer to the target and the slide slows down as it
			// arrives.
			moveAmount += Time.deltaTime *0.02f;
			float  newPos = Mathf.Lerp(panelCurrentPos,panelNextPos,moveAmount);
			sliderHolder.GetComponent<Transform>().localPosition = new Vector2(newPos, sliderHolder.GetComponent<Transform>().localPosition.y);
			panelCurrentPos = newPos;

			// Only x differs between the two vectors because y is copied, and V2Equal counts them
			// equal once they are within about 0.0316 units.
			if(V2Equal(sliderHolder.GetComponent<Transform>().localPosition,new Vector2(panelNextPos,sliderHolder.GetComponent<Transform>().localPosition.y))) {
				moveAmount = 0.0f;
				lerpSlider = false;

				//Set Level Play
				dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(true);//blinkify
				dCanvas["MainGamePlay"].transform.GetChild(1).gameObject.SetActive(false);
				blinkObject.SetActive(false);
				MoveTool.instance.SetDefaultPosition();
				skipButton.SetActive(true);
				// Levels 6, 7, 8 and 10 show the joystick (child 2) and the rotating-hand hint
				// (child 4) and aim the joystick at child 0 of that level's background. Levels 4,
				// 11 and 12 clear the gameController children. Any other level only resets the
				// joystick flags.
				switch (LevelManager.instance.currentLevelNumber) {
				case 4:
					DisableBG();
					BG[2].SetActive(true);
					DrawingController.instance.EnableTools(6);
					// Destroy is deferred to the end of the frame, so childCount does not shrink
					// during this loop and every child is visited.
					for (int i = 0; i < gameController.transform.childCount; i++) {
						Destroy(gameController.transform.GetChild(i).gameObject);
					}
					break;
				case 6:
					DrawingController.instance.EnableTools(12);
					BG[6].SetActive(true);
					dCanvas ["MainGamePlay"].transform.GetChild(0).gameObject.SetActive (false);
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(true);
					dCanvas["MainGamePlay"].transform.GetChild(4).gameObject.SetActive(true);
					dCanvas["MainGamePlay"].transform.GetChild(4).GetComponent<Animation>().Play("Rotate Hand");
					// Only level 6 also gives the joystick a glass object, taken from child 1 of
					// its background.
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.GetComponent<VirtualJoystick>().glass = BG[6].transform.GetChild(1).gameObject;
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.GetComponent<VirtualJoystick>().target = BG[6].transform.GetChild(0).gameObject;
					DrawingController.instance.StopHeadTailAnimation();
					break;

				case 7:
					DrawingController.instance.EnableTools(12);
					BG[3].SetActive(true);
					dCanvas ["MainGamePlay"].transform.GetChild(0).gameObject.SetActive (false);
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(true);
					dCanvas["MainGamePlay"].transform.GetChild(4).gameObject.SetActive(true);
					dCanvas["MainGamePlay"].transform.GetChild(4).GetComponent<Animation>().Play("Rotate Hand");
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.GetComponent<VirtualJoystick>().target = BG[3].transform.GetChild(0).gameObject;
					break;

				case 8:
					DrawingController.instance.EnableTools(12);
					BG[4].SetActive(true);
					dCanvas ["MainGamePlay"].transform.GetChild(0).gameObject.SetActive (false);
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(true);
					dCanvas["MainGamePlay"].transform.GetChild(4).gameObject.SetActive(true);
					dCanvas["MainGamePlay"].transform.GetChild(4).GetComponent<Animation>().Play("Rotate Hand");
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.GetComponent<VirtualJoystick>().target = BG[4].transform.GetChild(0).gameObject;
					break;

				case 10:
					DrawingController.instance.EnableTools(12);
					BG[5].SetActive(true);
					dCanvas ["MainGamePlay"].transform.GetChild(0).gameObject.SetActive (false);
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(true);
					dCanvas["MainGamePlay"].transform.GetChild(4).gameObject.SetActive(true);
					dCanvas["MainGamePlay"].transform.GetChild(4).GetComponent<Animation>().Play("Rotate Hand");
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.GetComponent<VirtualJoystick>().target = BG[5].transform.GetChild(0).gameObject;
					break;

				case 11:
					DisableBG();
					BG[9].SetActive(true);
					DrawingController.instance.EnableTools(12);
					surgeryTool.SetActive(true);

					for (int i = 0; i < gameController.transform.childCount; i++) {
						Destroy(gameController.transform.GetChild(i).gameObject);
					}
					dCanvas["MainGamePlay"].transform.GetChild(3).gameObject.SetActive(false);

					break;

				case 12:
					DisableBG();
					BG[9].SetActive(true);
					DrawingController.instance.EnableTools(12);
					surgeryTool.SetActive(true);

					for (int i = 0; i < gameController.transform.childCount; i++) {
						Destroy(gameController.transform.GetChild(i).gameObject);
					}
					dCanvas["MainGamePlay"].transform.GetChild(3).gameObject.SetActive(false);
					break;

				default:

					// The default case shows nothing new; it clears the joystick's reached and
					// collision flags so that a previous run does not carry over.
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.GetComponent<VirtualJoystick>().isReadched=false;
					dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.GetComponent<VirtualJoystick>().collisionDetected=false;
					break;

				


				}
			}
		}
	
	}

	// Toggle the currently active page 
	public void ActivatePageAsString (string name) {
		foreach (RectTransform ob in GetComponent<RectTransform>()) {
			ob.gameObject.SetActive(false);
		}
		dCanvas[name].SetActive(true);

		switch (name) {
		case "MainMenu":
			// Only this case checks Admob.instance for null; the other ad calls assume it exists.
			if(Admob.instance)
			Admob.instance.HideBanner ();

			break;
		
		case "LevelSelection":
			// Saved progress is loaded before UnlockHouseAndLevel reads lastUnlockedLevelNumber.
			SaveData.RetriveLastevel();
			UnlockHouseAndLevel();
			Admob.instance.ShowBanner ();

			for (int i = 0; i < characterParent.transform.childCount; i++) {
				Destroy(characterParent.transform.GetChild(i).gameObject);
			}
			break;

		case "LevelStartPopup":
			// A new list means skip history covers one level run only, starting when its popup
			// opens.
			skipButtonClicked = new List<bool>();
			break;
		case "LevelStart":

			DisableBG();
			// The current level's character is placed at (0, -0.6), and BG[1] is the level-start
			// background.
			InstantiateCharacter(new Vector2(0.0f,-0.6f));
			BG[1].SetActive(true);
			LevelStartPage();
			break;

		case "MainGamePlay":

			// Turns on the magnifier texture and the drawing controller, which PlayParticleEffect
			// later turns off when a task ends.
			defaultTexture.SetActive(true);

			gameController.SetActive(true);
			break;
		case "LevelTask":
			LevelTaskPage();

			// An interstitial ad is requested every time the task list is shown, after the page
			// has been rebuilt.
			Admob.instance.ShowInterstitial();
			break;


		}
		
	}


	/// <summary>
	/// Fills the pre-level popup with the level number, character info, portrait and task icons.
	/// </summary>
	public void SetTextureForLevelStartPopUp(){

		// The displayed number counts every full playthrough. With 2 playthroughs, a total of 10
		// levels and level 3, it shows "Level 23".
		int levelN = LevelManager.instance.noOfTimeGameCompleted * LevelManager.TotalLevelNumber + LevelManager.instance.currentLevelNumber;

		levelNumber.text = "Level "+levelN;
		ChangeInfoPerLevel ();

		characterLevelStartPopUp.GetComponent<Image>().sprite = instance.fullCharacterForPopUp[LevelManager.instance.currentLevelNumber-1];



		
		// The holder has one layout child per possible task count, so layout k-1 holds k tasks.
		// All layouts are hidden and then the matching one is shown.
		for (int i = 0; i < taskElementForLevelStartPopUp.transform.childCount; i++) {
			taskElementForLevelStartPopUp.transform.GetChild(i).gameObject.SetActive(false);
	}

		Task taskList = Constant.TASK_PER_LEVEL[LevelManager.instance.currentLevelNumber-1];
		Transform parent = taskElementForLevelStartPopUp.transform.GetChild(taskList.taskCount-1);
		parent.gameObject.SetActive(true);


		for (int i = 0; i < taskList.taskCount; i++) {
			// In this layout the task slots start at child 1. The icon is loaded by the task
			// enum's integer value from a Resources folder whose name has two spaces, which must
			// match exactly.
			parent.GetChild(i+1).transform.GetChild(0).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Task  Icon/"+((int)taskList.taskList[i]).ToString());
		}



	}

	/// <summary>
	/// Resets only the task index; skip flags are left alone.
	/// </summary>
	public void StartButtonClicked () {
		currentTaskIndex = 0;
	}


	 /// <summary>
	 /// Builds the level-start task buttons. Each button is made non-interactive and still, and
	 /// then only the button at currentTaskIndex is enabled and animated, so tasks are played in
	 /// order.
	 /// </summary>
	 void LevelStartPage() {


		for (int i = 0; i < taskElementForLevelStart.transform.childCount; i++) {
			taskElementForLevelStart.transform.GetChild(i).gameObject.SetActive(false);
		}


		currentLevelTask = Constant.TASK_PER_LEVEL[LevelManager.instance.currentLevelNumber-1];
		Transform parent = taskElementForLevelStart.transform.GetChild(currentLevelTask.taskCount-1);
		parent.gameObject.SetActive(true);

		for (int i = 0; i < currentLevelTask.taskCount; i++) {
			// Task types with enum values below 5 have their own button sprite; all the others
			// share sprite 5.
			if(((int)currentLevelTask.taskList[i]) < 5){
				parent.GetChild(i).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Task Button/"+((int)currentLevelTask.taskList[i]).ToString());
			}else{
				parent.GetChild(i).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Task Button/5");
			}
			parent.GetChild(i).gameObject.GetComponent<Button>().interactable = false;//for level start page only
			parent.GetChild(i).gameObject.GetComponent<Animation>().enabled =false;
			// The scale is reset because a button that was animating may have been left scaled.
			parent.GetChild(i).transform.localScale = Vector3.one;
		}
		parent.GetChild(currentTaskIndex).gameObject.GetComponent<Button>().interactable = true;
		parent.GetChild(currentTaskIndex).gameObject.GetComponent<Animation>().enabled =true;
	}

	/// <summary>
	/// Rebuilds the task list shown after a task. A task's mark (child 1) is shown for every index
	/// up to currentTaskIndex unless that task was skipped. The skipButtonClicked list must
	/// therefore have an entry for each of those indices.
	/// </summary>
	public void LevelTaskPage() {
		characterLevelTask.GetComponent<Image>().sprite = fullCharacterForPopUp[LevelManager.instance.currentLevelNumber-1];
		characterLevelClear.GetComponent<Image>().sprite = fullCharacterForPopUp[LevelManager.instance.currentLevelNumber-1];

		currentLevelTask = Constant.TASK_PER_LEVEL[LevelManager.instance.currentLevelNumber-1];

		for (int i = 0; i < taskElementForLevelTask.transform.childCount; i++) {
			taskElementForLevelTask.transform.GetChild(i).gameObject.SetActive(false);
		}


		Transform parent = taskElementForLevelTask.transform.GetChild(currentLevelTask.taskCount-1);
		parent.gameObject.SetActive(true);
		for (int i = 0; i < currentLevelTask.taskCount; i++) {
			parent.GetChild(i).transform.GetChild(0).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Task  Icon/"+((int)currentLevelTask.taskList[i]).ToString());
			if(i <= currentTaskIndex){
				parent.GetChild(i).transform.GetChild(1).gameObject.SetActive(true);

				if(skipButtonClicked[i]){
					parent.GetChild(i).transform.GetChild(1).gameObject.SetActive(false);
				}

			}else{
				parent.GetChild(i).transform.GetChild(1).gameObject.SetActive(false);
			}


		}

		// When the last task is done, the completion effect is turned off and on again so it
		// restarts each time this page is shown.
		if (currentTaskIndex == currentLevelTask.taskCount-1) {

			completeLevelEffect.gameObject.SetActive(false);
			completeLevelEffect.gameObject.SetActive(true);
		}

	

		// Clearing the task type and the character leaves no task active while the list is shown.
		currentTaskType = TaskType.None;
		for (int i = 0; i < characterParent.transform.childCount; i++) {
			Destroy(characterParent.transform.GetChild(i).gameObject);
		}


	}


	/// <summary>
	/// Starts the task at the tapped index. It sets the current task type, adds a false skip flag
	/// at that index, resets the counters, picks the background and shows only the page elements
	/// that this task type uses.
	/// </summary>
	public void TaskButtonClicked (int index) {


		currentTaskIndex = index; //next task index

		currentTaskType = currentLevelTask.taskList[index];//current task

		// Insert shifts later entries up, so the list gains one entry every time a task is
		// started.
		skipButtonClicked.Insert (index,false);//set skip ispress per task by default false

		defaultTexture.SetActive(true);//magnifying glass

		ResetAll();//refresh all task
		ActivateBG(currentTaskType);//BG active
		for (int i = 0; i < dCanvas ["MainGamePlay"].transform.childCount; i++) {
			dCanvas["MainGamePlay"].transform.GetChild(i).gameObject.SetActive(false);
		}
		// Injection and surgery tasks show blinkObject and hide page child 0; all other tasks show
		// child 0.
		if (currentTaskType == TaskType.InjectionVirus
		    || currentTaskType == TaskType.InjectionLaser 
		    || currentTaskType == TaskType.InjectionSkinExamine 
		    || currentTaskType == TaskType.Surgery
		    || currentTaskType == TaskType.InjectionXRay
		    || currentTaskType == TaskType.SurgeryVirus
		    ) {
			dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(false);
			dCanvas["MainGamePlay"].transform.GetChild(1).gameObject.SetActive(false);
			blinkObject.SetActive(true);
		} else {
			dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(true);
			dCanvas["MainGamePlay"].transform.GetChild(1).gameObject.SetActive(false);
		}

		if (currentTaskType == TaskType.Eat) {
			SetMouthPosition();
			mouth.SetActive (true);
		} else {
			mouth.SetActive(false);
		}

		// Only Eat and NailCut tasks keep the skip button visible at this stage.
		ActivateSkipButton();

		isSkipButtonClicked = false;

		completeLevelEffect.gameObject.SetActive(false);



	}

	/// <summary>
	/// Restarts the current task without changing the index. It replaces that task's skip flag with
	/// false instead of inserting one, and it also hides the joystick, the X-ray tool and the tray.
	/// </summary>
	public void ReplayTaskButtonClicked () {
		ResetAll();

		if (isSoundOn) {
			// With sound off, SoundButtonClicked has already deactivated the jingle, so the check
			// is needed only to silence it when sound is on.
			jingleSound.gameObject.SetActive(false);
		}
		for (int i = 0; i < dCanvas ["MainGamePlay"].transform.childCount; i++) {
			dCanvas["MainGamePlay"].transform.GetChild(i).gameObject.SetActive(false);
		}
		completeLevelEffect.gameObject.SetActive(false);
		currentTaskType = currentLevelTask.taskList[currentTaskIndex];

		skipButtonClicked.RemoveAt(currentTaskIndex);
		skipButtonClicked.Insert (currentTaskIndex,false);

		defaultTexture.SetActive(true);//magnifying glass
		ActivateBG(currentTaskType);
		if (currentTaskType == TaskType.InjectionVirus
		    || currentTaskType == TaskType.InjectionLaser 
		    || currentTaskType == TaskType.InjectionSkinExamine 
		    || currentTaskType == TaskType.Surgery
		    || currentTaskType == TaskType.InjectionXRay
		    || currentTaskType == TaskType.SurgeryVirus
		    ) {
			dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(false);
			dCanvas["MainGamePlay"].transform.GetChild(1).gameObject.SetActive(false);
			dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(false);
			blinkObject.SetActive(true);
		} else {
			dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(true);
			dCanvas["MainGamePlay"].transform.GetChild(1).gameObject.SetActive(false);
			dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(false);
		}


		if (currentTaskType == TaskType.Eat) {
			SetMouthPosition();
			mouth.SetActive (true);
		} else {
			mouth.SetActive(false);
		}

		ActivateSkipButton();

		isSkipButtonClicked = false;
		xRayTool.SetActive(false);

		MoveTool.instance.tray.SetActive(false);


	}
	
	public void NextTaskButtonClicked () {
		// When tasks remain, the LevelStart page rebuilds the buttons with the next one enabled.
		// Otherwise the level is cleared, and progress is unlocked only if no task in this run was
		// skipped.
		currentTaskIndex++;
		if (currentLevelTask.taskCount > currentTaskIndex) {
			ActivatePageAsString("LevelStart");
		} else {
			if(!CheckSkipIsClickedInLevel()){
				LevelManager.instance.CheckLastUnlockNumber();
			}
			ActivatePageAsString ("LevelClear");
			completeLevelEffect.gameObject.SetActive(false);
			ballon.SetActive(true);
		}

		if (isSoundOn) {
			jingleSound.gameObject.SetActive(false);
		}
	
	}

	/// <summary>
	/// Reloads the current level through LevelManager and returns to its popup, which also clears
	/// the skip history.
	/// </summary>
	public void ReplayLevelButtonClicked () {
		LevelManager.instance.ChangeLevel (LevelManager.instance.currentLevelNumber);
		ActivatePageAsString ("LevelStartPopup");
	
		if (isSoundOn) {
			jingleSound.gameObject.SetActive(false);
		}
	
	}

	/// <summary>
	/// Zeroes every progress counter on the gameController's DrawingController and empties the
	/// health bar. SkipYesButtonClicked sets the same counters to fixed values instead.
	/// </summary>
	void ResetAll() {
		gameController.GetComponent<DrawingController>().counterForFood = 0;
		gameController.GetComponent<DrawingController>().counterForNailCut = 0;
		gameController.GetComponent<DrawingController>().counterForVirus = 0;
		gameController.GetComponent<DrawingController>().counterForDryer = 0;
		gameController.GetComponent<DrawingController>().counterForLice = 0;
		healthBar.size = 0;
	}


	/// <summary>
	/// This coroutine runs the success effect. Particles are emitted for 2 s, then emission stops
	/// and it waits 2.2 s more, so cleanup runs about 4.2 s after the call. The jingle plays only
	/// when no tool or the comb is selected, which is the end of a task.
	/// </summary>
	public IEnumerator PlayParticleEffect () {
		particleEffect.gameObject.SetActive (true);
		skipButton.SetActive (false);
		// Sorting order 10 draws the particles above sprites on lower orders.
		particleEffect.GetComponent<Renderer>().sortingOrder = 10;


		//particleEmitter for effect
		particleEffect.emit = true;

		if (isSoundOn) {
			if (DrawingController.instance.currentSelectedTool == DrawingController.Tool.None || DrawingController.instance.currentSelectedTool == DrawingController.Tool.Comb) {
				jingleSound.gameObject.SetActive(true);
			}
		}

		dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(false);
		yield return new WaitForSeconds(2.0f);

		particleEffect.emit = false;

		yield return new WaitForSeconds(2.2f);

		particleEffect.gameObject.SetActive(false);
		surgeryTool.SetActive(false);
		Camera.main.transform.GetChild(0).gameObject.SetActive(false);
		DrawingController.instance.EnableTools (15);
		// With no tool selected, the task is over and play is torn down back to the task list.
		// Otherwise the tool sequence moves on one step per completed effect: Soap goes to Water,
		// Water goes to Dryer, and Dryer goes to Comb.
		if (DrawingController.instance.currentSelectedTool == DrawingController.Tool.None) {
			ActivatePageAsString("LevelTask");
			DrawingController.instance.EnableTools (15);

			gameController.SetActive(false);
			defaultTexture.SetActive(false);
			// Instances created by Instantiate(foodScreen) get the "(Clone)" suffix. Find returns
			// only the first one, so only one food screen is removed here.
			Destroy (GameObject.Find ("FoodScreen(Clone)"));
			GameObject dryerPrefab = GameObject.FindGameObjectWithTag ("dryer");
			if (dryerPrefab) {
				Destroy (dryerPrefab);
			}

			DisableBG();
		
		} else if (DrawingController.instance.currentSelectedTool == DrawingController.Tool.Soap) {
			ResetAll();
			// Each stage branch resets the counters and the coverage percentages of every
			// gameController child, so the next tool starts from zero. currentTaskType is forced
			// to Soap so the pointing hand uses the Soap target.
			DrawingController.instance.currentSelectedTool = DrawingController.Tool.Water;
			currentTaskType = TaskType.Soap;
			DrawingController.instance.EnableTools (1);
			StartCoroutine (SetPositionForPointingHand(1));
			for (int i = 0; i < gameController.transform.childCount; i++) {
				// Every gameController child must have a PercentageCalculation; a child without
				// one throws NullReferenceException here.
				gameController.transform.GetChild(i).gameObject.GetComponent<PercentageCalculation>().countColorArea = 0;
				gameController.transform.GetChild(i).gameObject.GetComponent<PercentageCalculation>().percentage = 0;
			}
		} else if (DrawingController.instance.currentSelectedTool == DrawingController.Tool.Water) {
			ResetAll();

			DrawingController.instance.currentSelectedTool = DrawingController.Tool.Dryer;
			// Spawns this level's dryer animation for the dryer stage. The task-end branch later
			// removes it by its "dryer" tag.
			Instantiate(dryerAnimationPrefab[LevelManager.instance.currentLevelNumber-1]);
			currentTaskType = TaskType.Soap;
			DrawingController.instance.EnableTools (2);
			StartCoroutine(SetPositionForPointingHand(2));

			for (int i = 0; i < gameController.transform.childCount; i++) {
				gameController.transform.GetChild(i).gameObject.GetComponent<PercentageCalculation>().countColorArea = 0;
				gameController.transform.GetChild(i).gameObject.GetComponent<PercentageCalculation>().percentage = 0;
			}
		} else if (DrawingController.instance.currentSelectedTool == DrawingController.Tool.Dryer) {
			ResetAll();
			// The water drops left from the previous stage fade out, and further down their
			// colliders are turned off so they stop reacting during the comb stage.
			for(int i = 0; i < waterDrop.childCount; i++) {
				waterDrop.GetChild(i).GetComponent<WaterDrop>().fadeOut = true;
			}
			DrawingController.instance.currentSelectedTool = DrawingController.Tool.Comb;
			currentTaskType = TaskType.Soap;
			DrawingController.instance.EnableTools (3);
			StartCoroutine(SetPositionForPointingHand(3));

			// Clears the selection on every dryer in the scene before combing starts.
			foreach (DryerAnimation ob in FindObjectsOfType<DryerAnimation>()) {
				ob.gameObject.GetComponent<DryerAnimation>().isSelected = false;
			}
			for (int i = 0; i < gameController.transform.childCount; i++) {
				gameController.transform.GetChild(i).gameObject.GetComponent<PercentageCalculation>().countColorArea = 0;
				gameController.transform.GetChild(i).gameObject.GetComponent<PercentageCalculation>().percentage = 0;
			}
			for(int j=0;j<waterDrop.transform.childCount;j++){
				waterDrop.transform.GetChild(j).GetComponent<BoxCollider2D>().enabled = false;
			}

		}

	}


	/// <summary>
	/// Eat tasks spawn the food screen instead of a background; all other task types use BG[0].
	/// </summary>
	void ActivateBG(TaskType currentTask) {
		DisableBG ();
		switch (currentTask) {
		case TaskType.Eat:
			Instantiate(foodScreen);
			break;
		default:
			BG[0].SetActive(true);
			break;
		}
	}

	public void DisableBG () {
		for (int i = 0; i < BG.Length; i++) {
			BG[i].SetActive(false);
		}
	}

	/// <summary>
	/// Starts the slide in Update toward the fixed x of 69.2, beginning from the holder's current
	/// anchored x.
	/// </summary>
	public void Slider () {
		panelCurrentPos = sliderHolder.GetComponent<RectTransform>().anchoredPosition.x;
		lerpSlider = true;
		panelNextPos = 69.2f;        
	}

	/// <summary>
	/// Replaces any character with the current level's prefab. For Eat tasks the prefab keeps its
	/// own position. Setting transform.parent keeps the character's world position.
	/// </summary>
	public void InstantiateCharacter (Vector2 pos) {
		for (int i = 0; i < characterParent.transform.childCount; i++) {
			Destroy(characterParent.transform.GetChild(i).gameObject);
		}
		GameObject character = Instantiate (characterPrefab [LevelManager.instance.currentLevelNumber-1]);
		if (currentTaskType != TaskType.Eat) {
			character.transform.position = pos;
		}
		character.transform.parent = characterParent.transform;
	}


	/// <summary>
	/// Compares squared distance so no square root is needed. For example, a difference of 0.02
	/// gives 0.0004, which is below 0.001, so the vectors count as equal.
	/// </summary>
	public  bool V2Equal(Vector2 a, Vector2 b){
		return Vector2.SqrMagnitude(a - b) < 0.001f;
	}

	public void MoreAppButtonClicked () {
		Application.OpenURL(moreAppURL);
	}


	/// <summary>
	/// Toggles sound and swaps the button sprite. Objects named "Audio for background" and "Audio
	/// Source" must exist in the scene, or the lookups throw NullReferenceException.
	/// </summary>
	public void SoundButtonClicked () {
		if (isSoundOn) {
			soundObj.sprite = soundButton [1];
			isSoundOn = false;
			GameObject.Find("Audio for background").GetComponent<AudioSource>().enabled =false;
			GameObject.Find("Audio for background").GetComponent<AudioSource>().Pause();
			GameObject.Find("Audio Source").GetComponent<AudioSource>().enabled = false;
			jingleSound.gameObject.SetActive(false);
		} else {
			soundObj.sprite = soundButton [0];
			isSoundOn = true;
			GameObject.Find("Audio for background").GetComponent<AudioSource>().enabled =true;
			GameObject.Find("Audio for background").GetComponent<AudioSource>().Play();
			GameObject.Find("Audio Source").GetComponent<AudioSource>().enabled = true;
		}

	}

	/// <summary>
	/// Levels below lastUnlockedLevelNumber lose their lock markers (House child 0 and button child
	/// 3) and become clickable. Their labels count every full playthrough. The rest are locked.
	/// Only the last unlocked button shows its child 0 marker, so lastUnlockedLevelNumber must be
	/// at least 1. For example, 3 opens buttons 0 to 2 and marks button 2.
	/// </summary>
	void UnlockHouseAndLevel () {
		for (int i = 0; i < LevelManager.instance.lastUnlockedLevelNumber; i++) {
			
			House.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
			levelButton.transform.GetChild(i).transform.GetChild(3).gameObject.SetActive(false);
			Text t =levelButton.transform.GetChild(i).transform.GetChild(2).GetChild(0).GetComponent<Text>();

			t.text = (i+1 + (LevelManager.TotalLevelNumber * LevelManager.instance.noOfTimeGameCompleted)).ToString();
			levelButton.transform.GetChild(i).GetComponent<Button>().interactable = true;
		}

		for (int i = LevelManager.instance.lastUnlockedLevelNumber; i < LevelManager.TotalLevelNumber; i++) {
			House.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
			levelButton.transform.GetChild(i).transform.GetChild(3).gameObject.SetActive(true);
			levelButton.transform.GetChild(i).GetComponent<Button>().interactable = false;
		}

		for (int i = 0; i < LevelManager.TotalLevelNumber; i++) {
			levelButton.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
		}


		levelButton.transform.GetChild(LevelManager.instance.lastUnlockedLevelNumber-1).transform.GetChild(0).gameObject.SetActive(true);
	}

	/// <summary>
	/// Marks the current task as skipped before the player confirms. The magnifier camera child is
	/// hidden while the panel is open, and its earlier state is remembered.
	/// </summary>
	public void SkipButtonClicked() {
		isSkipButtonClicked = true;

		skipButtonClicked.RemoveAt(currentTaskIndex);
		skipButtonClicked.Insert (currentTaskIndex,true);

		SkipPanel.SetActive(true);
		if (Camera.main.transform.GetChild (0).gameObject.activeInHierarchy) {
			isMagnifyingCameraActive = true;
			Camera.main.transform.GetChild (0).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets every counter to a fixed value and keeps the skip flag true, so LevelTaskPage hides
	/// this task's mark and NextTaskButtonClicked will not unlock the next level.
	/// </summary>
	public void SkipYesButtonClicked () {
		gameController.GetComponent<DrawingController>().counterForFood = 5;
		gameController.GetComponent<DrawingController>().counterForNailCut = 4;
		gameController.GetComponent<DrawingController>().counterForVirus = 10;
		gameController.GetComponent<DrawingController>().counterForDryer = 14;
		gameController.GetComponent<DrawingController>().counterForLice = 3;

		isSkipButtonClicked = true;
		SkipPanel.SetActive(false);
		if (xRayTool.activeInHierarchy) {
			xRayTool.SetActive(false);
		}
		if (isMagnifyingCameraActive) {
			isMagnifyingCameraActive = false;
			Camera.main.transform.GetChild (0).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Cancelling sets the task's flag back to false and restores the magnifier if the skip press
	/// had hidden it.
	/// </summary>
	public void SkipNoButtonClicked() {
		SkipPanel.SetActive(false);
		isSkipButtonClicked = false;

		skipButtonClicked.RemoveAt(currentTaskIndex);
		skipButtonClicked.Insert (currentTaskIndex,false);

		if (isMagnifyingCameraActive) {
			isMagnifyingCameraActive = false;
			Camera.main.transform.GetChild (0).gameObject.SetActive(true);
		}
	}


	/// <summary>
	/// Writes the character description for levels 1 to 12. Any other level number leaves the
	/// previous text unchanged.
	/// </summary>
	void ChangeInfoPerLevel () {
		switch  (LevelManager.instance.currentLevelNumber) {
		case 1:
			info.text = "Name : Toby \nGender : Male \nBirthplace :\nNew York\nAge : 2";
			break;
		case 2:
			info.text = "Name : Sadie \nGender : Female \nBirthplace :\nLos Angeles\nAge : 3";
			break;
		case 3:
			info.text = "Name : Lily \nGender : Female \nBirthplace :\nChicago\nAge : 3";
			break;
		case 4:
			info.text = "Name : Jack \nGender : Male \nBirthplace :\nHouston\nAge : 4";
			break;
		case 5:
			info.text = "Name : Lola \nGender : Female \nBirthplace :\nPhoenix\nAge : 5";
			break;
		case 6:
			info.text = "Name : Cody \nGender : Male \nBirthplace :\nBoston\nAge : 6";
			break;
		case 7:
			info.text = "Name : Amber \nGender : Female \nBirthplace :\nDallas\nAge : 5";
			break;
		case 8:
			info.text = "Name : Duke \nGender : Male \nBirthplace :\nSan Jose\nAge : 5";
			break;
		case 9:
			info.text = "Name : Zoe \nGender : Female \nBirthplace :\nDetroit\nAge : 6";
			break;
		case 10:
			info.text = "Name : Cooper \nGender : Male \nBirthplace :\nSeattle\nAge : 4";
			break;
		case 11:
			info.text = "Name : Abby \nGender : Female \nBirthplace :\nDenver\nAge : 4";
			break;
		case 12:
			info.text = "Name : Milo \nGender : Male \nBirthplace :\nMemphis\nAge : 4";
			break;

		}

}

	/// <summary>
	/// Waits 0.2 s for the next tool selection to take effect. It then sets the hand's target from
	/// the task type and its start at the tool child at toolIndex, if that child exists. The hand
	/// is shown only when no tool is held and the rotating-hand hint is hidden.
	/// </summary>
	public IEnumerator SetPositionForPointingHand (int toolIndex) {
		yield return new WaitForSeconds (0.2f);  // for next tools is selected 
		if (currentTaskType == TaskType.Brush || currentTaskType == TaskType.NailCut) {
			
			hand.GetComponent<LerpHand>().targetPosition = new Vector3(-1.5f,-0.55f,0.0f);
		} else if (currentTaskType == TaskType.Soap) {
			hand.GetComponent<LerpHand>().targetPosition = new Vector3(0.58f, -0.9f, 0.0f);
		} else {
			hand.GetComponent<LerpHand>().targetPosition = new Vector3(0.0f,0.0f,0.0f);	
		}
		
		if (toolIndex < DrawingController.instance.Tools.transform.childCount) {
			hand.GetComponent<LerpHand>().startPosition = DrawingController.instance.Tools.transform.GetChild(toolIndex).transform.localPosition;
		}
		if (!MoveTool.instance.toolSelected && !dCanvas["MainGamePlay"].transform.GetChild(4).gameObject.activeInHierarchy) {
			hand.SetActive(true);
		}
		
	}

	/// <summary>
	/// Returns the first page whose own active flag is set, or an empty string if none is.
	/// </summary>
	public	string GetCurrentVisiblePage () {
		foreach (KeyValuePair<string, GameObject> entry in  dCanvas) {
			if (dCanvas[entry.Key].activeSelf) {
				return entry.Key;
			}
		}
		return string.Empty;
	}

	void ActivateSkipButton() {
		if (currentTaskType == TaskType.Eat || currentTaskType == TaskType.NailCut) {
			skipButton.SetActive(true);
		} else {
			skipButton.SetActive(false);
		}
	}

	/// <summary>
	/// After a one-second delay it switches to the X-ray background, shows the X-ray tool and its
	/// blinking scope, clears the gameController children, shows page child 0 and hides the
	/// joystick.
	/// </summary>
	public IEnumerator EnableXrayBG() {
		yield return new WaitForSeconds(1.0f);
		DrawingController.instance.EnableTools(15);
		DisableBG();
		BG[7].SetActive(true);
		xRayTool.SetActive(true);
		MoveTool.instance.blinkScope.SetActive(true);
		for (int i = 0; i < gameController.transform.childCount; i++) {
			Destroy(gameController.transform.GetChild(i).gameObject);
		}
		dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(true);
		dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(false);
	}

	/// <summary>
	/// Places the mouth target for the levels listed; any other level puts it at the world origin.
	/// </summary>
	void SetMouthPosition() {
		Vector3 pos = Vector3.zero;
		switch (LevelManager.instance.currentLevelNumber) {
		
		case 2:
			pos = new Vector3(0.0f, -0.7f, 0.0f);
			break;
		case 5:
			pos = new Vector3(-0.025f, -0.357f, 0.0f);
			break;
		case 7:
			pos = new Vector3(0.0f, -0.5f, 0.0f);
			break;
		case 11:
			pos = new Vector3(-0.025f, -0.684f, 0.0f);
			break;
		case 12:
			pos = new Vector3(0.062f,-0.662f, 0.0f);
			break;
		}
		mouth.transform.position = pos;
	}

	/// <summary>
	/// Returns true if any task in this run was skipped; an empty list gives false.
	/// </summary>
	bool CheckSkipIsClickedInLevel () {
		for (int i = 0; i < skipButtonClicked.Count; i++ ) {
			if (skipButtonClicked[i]) {
				return true;
			}
		}
		return false;
	}
}
