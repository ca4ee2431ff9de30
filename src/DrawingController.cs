/*
 * Builds the layered character sprites for the current level and task, and each frame turns erase
 * percentages or progress counters into the health bar fill. OnEnable clears this object's
 * children, asks UIController for the character, then branches on the task type to show one tool,
 * start the pointing hand, and create the Body/Head/Tail, Teeth or hand objects. Each overlay
 * texture is a private copy that a DrawingControllerIndividual on its part edits, while
 * PercentageCalculation reports progress. Once the bar reaches 1 and MoveTool has no tool
 * selected, overlays are reset, a particle effect starts and the task type becomes None, which
 * stops the per-task checks in Update. Level-indexed lists are read at currentLevelNumber - 1, so
 * each needs one entry per level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class DrawingController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently awakened instance is the one other code reaches.
	/// </summary>
	public static DrawingController instance;
	Vector2 dragStart;
	Vector2 dragEnd;
	Vector2 preDrag;

	/// <summary>
	/// Shared by the brush and nail-cut setups: the grow coroutines move toward targetPosition, and
	/// the nail-cut shrink returns to startPosition. Whichever setup ran last owns both values.
	/// </summary>
	Vector3 startPosition;
	Vector3 targetPosition;
	/// <summary>
	/// Body, Head and Tail are rebuilt by CreateDefaultCharacterTexture, and each soap...Gameobject
	/// is the overlay child of its part.
	/// </summary>
	GameObject Body;
	GameObject soapForBodyTextureGameobject;
	GameObject Head;
	GameObject soapForHeadTextureGameobject;
	GameObject Tail;
	GameObject soapForTailTextureGameobject;
	GameObject Teeth;
	GameObject soapForTeethTextureGameObject;
	GameObject hand;
	/// <summary>
	/// Also reused as a scratch reference while overlays are reset in
	/// CalculateTotalPercentageForSoap, so after a reset it points at whichever texture was handled
	/// last.
	/// </summary>
	Texture2D soapTexture;
	Texture2D soapForHeadTexture;
	Texture2D soapForTailTexture;
	Texture2D soapForTeethTexture;

	/// <summary>
	/// SelectTool can set only the first five values; NailCut is never assigned in this class.
	/// </summary>
	public enum Tool {
		Soap,
		Water,
		Dryer,
		Comb,
		None,
		NailCut
	}
	public Tool currentSelectedTool;

	public Drawing.Samples AntiAlias = Drawing.Samples.Samples4;
	public GameObject Maincamera;
	public GameObject Spong;
	public GameObject hairFall;
	/// <summary>
	/// Multiplies the soap overlay scales and stays 1 in this class, so the overlays keep their
	/// literal scales.
	/// </summary>
	private float scaleValue = 1f;
	int car_id;
	/// <summary>
	/// These lists are indexed by currentLevelNumber - 1. For example, level 3 reads element 2, so
	/// a shorter list throws for later levels.
	/// </summary>
	public List<Vector3> headPosition;
	public List<Vector3> bodyPosition;
	public List<Vector3> tailPosition;
	public List<Vector2> fullCharacterPosition;
	/// <summary>
	/// Used as the normalized pivot (0..1 of the texture) for both the tail sprite and its soap
	/// overlay, so the two stay aligned at the same local origin.
	/// </summary>
	public List<Vector2> pivotPointForTail;

	/// <summary>
	/// These counters are only read in this class. Each is divided by a fixed total: food by 5,
	/// nail cut by 4, virus by 10 (or 4 for SurgeryVirus), dryer by 14 and lice by 3.
	/// </summary>
	public int counterForFood;
	public int counterForNailCut;
	public int counterForVirus;
	public int counterForDryer;
	public int counterForLice;

	IEnumerator scaleNail;

	// enable and disable tools based of index
	public GameObject Tools;

	void Awake ( )
	{
		instance = this;
	}

	/// <summary>
	/// Runs on every enable, so re-enabling the object rebuilds the scene for the task that is
	/// current at that moment.
	/// </summary>
	void OnEnable ( )
	{
		ResetChild ();
	}

	/// <summary>
	/// The forward loop with Destroy removes every child because Unity defers destruction to the
	/// end of the frame, so childCount and the indices do not shift during the loop.
	/// </summary>
	void ResetChild ( )
	{
		// destroy all child
		for (int i = 0; i < transform.childCount; i++) {
			Destroy (transform.GetChild (i).gameObject);
		}

		// for initiate default character
		UIController.instance.InstantiateCharacter (fullCharacterPosition [LevelManager.instance.currentLevelNumber - 1]);

		// Soap must be selected before initiateDefaultAlphaTextureForSoap runs, because that
		// method clears the overlays only when the current tool is Soap.
		if (UIController.instance.currentTaskType == TaskType.Soap) {
			// enable soap tool and default select soap tool
			EnableTools (0);
			SelectTool (1);
			// pointing hand on soap tool
			StartCoroutine (UIController.instance.SetPositionForPointingHand (1));
			// destroy original texture of body
			for (int i = 0; i < UIController.instance.characterParent.transform.childCount; i++) {
				Destroy (UIController.instance.characterParent.transform.GetChild (i).gameObject);
			}
			// enable drop colluder for drop box interaction
			for (int i = 0; i < UIController.instance.waterDrop.transform.childCount; i++) {
				UIController.instance.waterDrop.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = true;
			}
			// for intiiate texture
			initiateDefaultAlphaTextureForSoap ();

		} 
		else if ((UIController.instance.currentTaskType == TaskType.InjectionVirus) || (UIController.instance.currentTaskType == TaskType.InjectionLaser) || (UIController.instance.currentTaskType == TaskType.InjectionSkinExamine) || (UIController.instance.currentTaskType == TaskType.InjectionXRay) || (UIController.instance.currentTaskType == TaskType.Surgery) || (UIController.instance.currentTaskType == TaskType.SurgeryVirus)) {
			for (int i = 0; i < UIController.instance.characterParent.transform.childCount; i++) {
				Destroy (UIController.instance.characterParent.transform.GetChild (i).gameObject);
			}
			CreateDefaultCharacterTexture ();

			if(UIController.instance.currentTaskType == TaskType.InjectionXRay){
				EnableTools (11);
				StartCoroutine (UIController.instance.SetPositionForPointingHand (11));
			}
			else{
				EnableTools (7);
				StartCoroutine (UIController.instance.SetPositionForPointingHand (7));
			}
		} 
		else if (UIController.instance.currentTaskType == TaskType.Brush) {
			EnableTools (4);
			initiateDefaultAlphaTextureForBrush ();
			StartCoroutine (UIController.instance.SetPositionForPointingHand (4));
		}
		else if(UIController.instance.currentTaskType == TaskType.NailCut){
			EnableTools (5);
			StartCoroutine (UIController.instance.SetPositionForPointingHand (5));
			hand = Instantiate (UIController.instance.handForNailCut [LevelManager.instance.currentLevelNumber - 1]);
			hand.transform.parent = UIController.instance.characterParent.transform;
			hand.transform.localScale = Vector3.zero;
			hand.transform.localPosition = startPosition = new Vector3 (-0.9f, -2f, 0f);
			targetPosition = new Vector3 (-1.5f, 0f, 0f);
			StartCoroutine (ScaleHandForNailCut ("plus"));
		}
	}

	#region For Soap

	/// <summary>
	/// Builds the bare character, then gives each part a child sprite that uses an instantiated
	/// copy of its default soap texture. The copy becomes eraserTexture, so edits never touch the
	/// shared asset, which is kept as originalEraserTexture.
	/// </summary>
	public void initiateDefaultAlphaTextureForSoap ( )
	{
		CreateDefaultCharacterTexture ();

		Texture2D _soapForBodyTexture = Instantiate (DefaultTexture.Instance.soapForBodyTexture) as Texture2D;
		Texture2D _soapForHeadTexture = Instantiate (DefaultTexture.Instance.soapForHeadTexture) as Texture2D;
		Texture2D _soapForTailTexture = Instantiate (DefaultTexture.Instance.soapForTailTexture) as Texture2D;

		Body.AddComponent<DrawingControllerIndividual> ();
		Head.AddComponent<DrawingControllerIndividual> ();
		Tail.AddComponent<DrawingControllerIndividual> ();

		soapForBodyTextureGameobject = new GameObject ();
		soapForBodyTextureGameobject.name = "Soap For Body";
		SpriteRenderer sprite1 = soapForBodyTextureGameobject.AddComponent<SpriteRenderer> ();
		sprite1.sprite = Sprite.Create (_soapForBodyTexture, new Rect (0, 0, _soapForBodyTexture.width, _soapForBodyTexture.height), new Vector2 (0.5f, 0.5f));
		soapForBodyTextureGameobject.transform.parent = Body.transform;

		soapTexture = sprite1.sprite.texture;
		soapTexture.name = "soapTexture";
		// With Soap selected, the overlay starts fully transparent. With any other tool, it keeps
		// the default pixels. SetPixels only changes CPU data, so Apply is needed before the
		// change is visible.
		if (currentSelectedTool == Tool.Soap) {
			CreateAlphaTexture (soapTexture);
			soapTexture.Apply ();
		}
		// Overlays sit just above their part: tail -6/-5, body -4/-3 and head -2/-1.
		soapForBodyTextureGameobject.GetComponent<SpriteRenderer> ().sortingOrder = -3;
		soapForBodyTextureGameobject.transform.localPosition = new Vector3 (-0.1f, 0f, 0f);
		// Scale is relative to Body's 0.7, so at scaleValue 1 the overlay's scale relative to this
		// object is 0.7 × 2.6 = 1.82.
		soapForBodyTextureGameobject.transform.localScale = new Vector3 (2.6f * scaleValue, 2.6f * scaleValue, 1f);

		Body.GetComponent<DrawingControllerIndividual> ().eraserTexture = soapTexture;
		Body.GetComponent<DrawingControllerIndividual> ().originalEraserTexture = DefaultTexture.Instance.soapForBodyTexture;
		// Added after eraserTexture is set. Its percentage is averaged across all children in
		// CalculateTotalPercentageForSoap.
		Body.AddComponent<PercentageCalculation> ();

		soapForHeadTextureGameobject = new GameObject ();
		soapForHeadTextureGameobject.name = "Soap For Head";
		sprite1 = soapForHeadTextureGameobject.AddComponent<SpriteRenderer> ();
		sprite1.sprite = Sprite.Create (_soapForHeadTexture, new Rect (0, 0, _soapForHeadTexture.width, _soapForHeadTexture.height), new Vector2 (0.5f, 0.5f));
		soapForHeadTextureGameobject.transform.parent = Head.transform;
		soapForHeadTexture = sprite1.sprite.texture;
		soapForHeadTexture.name = "soapForHeadTexture";
		soapForHeadTextureGameobject.GetComponent<SpriteRenderer> ().sortingOrder = -1;
		soapForHeadTextureGameobject.transform.localPosition = new Vector3 (0f, -0.07f, 0f);
		soapForHeadTextureGameobject.transform.localScale = new Vector3 (2.75f * scaleValue, 2.75f * scaleValue, 1f);

		if (currentSelectedTool == Tool.Soap) {
			CreateAlphaTexture (soapForHeadTexture);
			soapForHeadTexture.Apply ();
		}
		Head.GetComponent<DrawingControllerIndividual> ().eraserTexture = soapForHeadTexture;
		Head.GetComponent<DrawingControllerIndividual> ().originalEraserTexture = DefaultTexture.Instance.soapForHeadTexture;
		Head.AddComponent<PercentageCalculation> ();

		soapForTailTextureGameobject = new GameObject ();
		soapForTailTextureGameobject.name = "Soap For Tail";
		sprite1 = soapForTailTextureGameobject.AddComponent<SpriteRenderer> ();
		sprite1.sprite = Sprite.Create (_soapForTailTexture, new Rect (0, 0, _soapForTailTexture.width, _soapForTailTexture.height), pivotPointForTail [LevelManager.instance.currentLevelNumber - 1]);
		soapForTailTextureGameobject.transform.parent = Tail.transform;
		soapForTailTexture = sprite1.sprite.texture;
		soapForTailTexture.name = "soapForTailTexture";
		soapForTailTextureGameobject.GetComponent<SpriteRenderer> ().sortingOrder = -5;
		soapForTailTextureGameobject.transform.localPosition = Vector3.zero;
		soapForTailTextureGameobject.transform.localScale = new Vector3 (1.5f * scaleValue, 1.5f * scaleValue, 1f);

		if (currentSelectedTool == Tool.Soap) {
			CreateAlphaTexture (soapForTailTexture);
			soapForTailTexture.Apply ();
		}
		Tail.GetComponent<DrawingControllerIndividual> ().eraserTexture = soapForTailTexture;
		Tail.GetComponent<DrawingControllerIndividual> ().originalEraserTexture = DefaultTexture.Instance.soapForTailTexture;
		Tail.AddComponent<PercentageCalculation> ();
	}

	/// <summary>
	/// Creates Body, Head and Tail as sprites under this transform from copies of the default
	/// textures, placed by the per-level position lists. Head and Tail also get their animation
	/// components.
	/// </summary>
	void CreateDefaultCharacterTexture ( )
	{
		Texture2D _head = Instantiate (DefaultTexture.Instance.headTexture) as Texture2D;
		Texture2D _body = Instantiate (DefaultTexture.Instance.BodyTexture) as Texture2D;
		Texture2D _tail = Instantiate (DefaultTexture.Instance.tailTexture) as Texture2D;

		Body = new GameObject ();
		var sprite1 = Body.AddComponent<SpriteRenderer> ();
		var circleSprite = Sprite.Create (_body, new Rect (0, 0, _body.width, _body.height), new Vector2 (0.5f, 0.5f));
		sprite1.sprite = circleSprite;
		Body.transform.parent = transform;
		Body.name = "Body";
		Body.GetComponent<SpriteRenderer> ().sortingOrder = -4;
		Body.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		// Level 8 keeps the body at full scale instead of 0.7.
		if (LevelManager.instance.currentLevelNumber == 8) {
			Body.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		Body.transform.localPosition = bodyPosition [LevelManager.instance.currentLevelNumber - 1];

		Head = new GameObject ();
		sprite1 = Head.AddComponent<SpriteRenderer> ();
		circleSprite = Sprite.Create (_head, new Rect (0, 0, _head.width, _head.height), new Vector2 (0.5f, 0.5f));
		sprite1.sprite = circleSprite;
		Head.transform.parent = transform;
		Head.name = "Head";
		Head.GetComponent<SpriteRenderer> ().sortingOrder = -2;
		Head.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		Head.transform.localPosition = headPosition [LevelManager.instance.currentLevelNumber - 1];
		Head.AddComponent<HeadAnimation> ();

		Tail = new GameObject ();
		sprite1 = Tail.AddComponent<SpriteRenderer> ();
		circleSprite = Sprite.Create (_tail, new Rect (0, 0, _tail.width, _tail.height), pivotPointForTail [LevelManager.instance.currentLevelNumber - 1]);
		sprite1.sprite = circleSprite;
		Tail.transform.parent = transform;
		Tail.name = "Tail";
		// Level 10 draws the tail at -3, above the body at -4. Other levels keep it behind
		// everything at -6.
		if (LevelManager.instance.currentLevelNumber == 10) {
			Tail.GetComponent<SpriteRenderer> ().sortingOrder = -3;
		} else {
			Tail.GetComponent<SpriteRenderer> ().sortingOrder = -6;
		}
		Tail.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		Tail.transform.localPosition = tailPosition [LevelManager.instance.currentLevelNumber - 1];
		Tail.AddComponent<TailAnimation> ();
	}

	#endregion



	#region For Brush

	/// <summary>
	/// Replaces this object's children with a single Teeth sprite and its overlay. The overlay is
	/// always cleared to transparent, whatever tool is selected, so brushing starts from empty.
	/// </summary>
	public void initiateDefaultAlphaTextureForBrush ( )
	{
		// destroy existing child
		for (int i = 0; i < transform.childCount; i++) {
			Destroy (transform.GetChild (i).gameObject);
		}

		Texture2D _soapForTeethTexture = Instantiate (DefaultTexture.Instance.soapForTeethTexture) as Texture2D;
		Texture2D _teethTexture = Instantiate (DefaultTexture.Instance.teethTexture) as Texture2D;

		Teeth = new GameObject ();
		SpriteRenderer sprite = Teeth.AddComponent<SpriteRenderer> ();
		Sprite circleSprite = Sprite.Create (_teethTexture, new Rect (0, 0, _teethTexture.width, _teethTexture.height), new Vector2 (0.5f, 0.5f));
		sprite.sprite = circleSprite;
		Teeth.transform.parent = transform;
		Teeth.name = "Teeth";
		Teeth.GetComponent<SpriteRenderer> ().sortingOrder = -3;
		Teeth.transform.localPosition = bodyPosition [LevelManager.instance.currentLevelNumber - 1];
		Teeth.AddComponent<DrawingControllerIndividual> ();

		soapForTeethTextureGameObject = new GameObject ();
		soapForTeethTextureGameObject.name = "Soap For Teeth";
		SpriteRenderer sprite1 = soapForTeethTextureGameObject.AddComponent<SpriteRenderer> ();
		sprite1.sprite = Sprite.Create (_soapForTeethTexture, new Rect (0, 0, _soapForTeethTexture.width, _soapForTeethTexture.height), new Vector2 (0.5f, 0.5f));
		soapForTeethTextureGameObject.transform.parent = Teeth.transform;
		soapTexture = sprite1.sprite.texture;
		soapTexture.name = "soapForTeethTexture";
		CreateAlphaTexture (soapTexture);
		soapTexture.Apply ();
		soapForTeethTextureGameObject.GetComponent<SpriteRenderer> ().sortingOrder = -2;
		soapForTeethTextureGameObject.transform.localPosition = Vector3.zero;
		soapForTeethTextureGameObject.transform.localScale = new Vector3 (2.6f, 2.6f, 1f);

		Teeth.GetComponent<DrawingControllerIndividual> ().eraserTexture = soapTexture;
		Teeth.GetComponent<DrawingControllerIndividual> ().originalEraserTexture = DefaultTexture.Instance.soapForTeethTexture;
		Teeth.AddComponent<PercentageCalculation> ();

		// Teeth start invisible at scale zero. ScaleMouthForBrush then grows them to 0.7 and moves
		// them to targetPosition.
		Teeth.transform.localScale = Vector3.zero;
		Teeth.transform.localPosition = startPosition = new Vector3 (-0.2f, -0.3f, 0f);
		targetPosition = new Vector3 (-1.5f, -0.55f, 0f);
		StartCoroutine (ScaleMouthForBrush ());
	}

	#endregion



	/// <summary>
	/// CalculateTotalPercentage has no Soap case, so the soap task is handled only by the second
	/// check. The Brush task reaches the shared soap calculation only through the first check.
	/// </summary>
	void Update ( )
	{		
		if (UIController.instance.currentTaskType != TaskType.None) {
			CalculateTotalPercentage ();
		}

		if (currentSelectedTool != Tool.None && UIController.instance.currentTaskType == TaskType.Soap) {
			CalculateTotalPercentageForSoap ();
		}
	}

	void CalculateTotalPercentage ( )
	{
		switch (UIController.instance.currentTaskType) {
		case TaskType.Brush:
			CalculateTotalPercentageForSoap ();
			break;
		case TaskType.Eat:
			CalculateTotalPercentageForEat ();
			break;
		case TaskType.NailCut:
			CalculateTotalPercentageForNailCut ();
			break;
		case TaskType.InjectionVirus:
			CalculatePercentageForVirus ();
			break;
		case TaskType.InjectionXRay:
			CalculatePercentageForVirus ();
			break;
		case TaskType.Surgery:
			CalculateTotalPercentageForSurgery ();
			break;
		case TaskType.InjectionLaser:
			CalculateTotalPercentageForSurgery ();
			break;
		case TaskType.InjectionSkinExamine:
			CalculateTotalPercentageForSurgery ();
			break;
		case TaskType.SurgeryVirus:
			CalculatePercentageForVirusSurgery ();
			break;
		}
	}

	/// <summary>
	/// Averages PercentageCalculation.percentage over every direct child. For example, parts at 30,
	/// 60 and 90 average to 60.
	/// </summary>
	void CalculateTotalPercentageForSoap ( )
	{
		float totalScore = 0;
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			totalScore = totalScore + gameObject.transform.GetChild (i).GetComponent<PercentageCalculation> ().percentage;
		}
		totalScore = totalScore * (1f / gameObject.transform.childCount);
		// Above the threshold a bonus is added, so the bar fills before the overlays are fully
		// done. Brush adds 15 and is full at 85%; soap and water add 20, so 60 maps to 0.8 and 80
		// maps to 1.
		if (UIController.instance.currentTaskType == TaskType.Brush) {
			if (totalScore < 15) {
				UIController.instance.healthBar.size = totalScore / 100;
			} else {
				UIController.instance.healthBar.size = (totalScore + 15) / 100;
			}
		} else {
			// The dryer and comb ignore the texture percentages and use only counterForDryer. For
			// example, 7 of 14 gives 0.5.
			if (currentSelectedTool == Tool.Dryer || currentSelectedTool == Tool.Comb) {
				UIController.instance.healthBar.size = counterForDryer / 14f;
			} else {
				if (totalScore < 20) {
					UIController.instance.healthBar.size = totalScore / 100;
				} else {
					UIController.instance.healthBar.size = (totalScore + 20) / 100;
				}
			}
		}
		if (UIController.instance.healthBar.size == 1 && !MoveTool.instance.toolSelected) {
			if (UIController.instance.currentTaskType == TaskType.Brush) {
				soapTexture = soapForTeethTextureGameObject.GetComponent<SpriteRenderer> ().sprite.texture;
				CreateAlphaTexture (soapTexture);
				soapTexture.Apply ();
			}
			// When soaping finishes, every overlay is refilled from the original soap pixels, so
			// the character looks fully soaped for the rinse step.
			if (currentSelectedTool == Tool.Soap) {
				Color[] values = DefaultTexture.Instance.originalSoapForBodyTexture.GetPixels ();
				soapTexture = soapForBodyTextureGameobject.GetComponent<SpriteRenderer> ().sprite.texture;
				GetOriginalColor (soapTexture, values);
				soapTexture.Apply ();

				values = DefaultTexture.Instance.originalSoapForHeadTexture.GetPixels ();
				soapTexture = soapForHeadTextureGameobject.GetComponent<SpriteRenderer> ().sprite.texture;
				GetOriginalColor (soapTexture, values);
				soapTexture.Apply ();

				values = DefaultTexture.Instance.originalSoapForTailTexture.GetPixels ();
				soapTexture = soapForTailTextureGameobject.GetComponent<SpriteRenderer> ().sprite.texture;
				GetOriginalColor (soapTexture, values);
				soapTexture.Apply ();
			}

			// When water finishes, every overlay is cleared to transparent again.
			if (currentSelectedTool == Tool.Water) {
				soapTexture = soapForHeadTextureGameobject.GetComponent<SpriteRenderer> ().sprite.texture;
				CreateAlphaTexture (soapTexture);
				soapTexture.Apply ();

				soapTexture = soapForBodyTextureGameobject.GetComponent<SpriteRenderer> ().sprite.texture;
				CreateAlphaTexture (soapTexture);
				soapTexture.Apply ();

				soapTexture = soapForTailTextureGameobject.GetComponent<SpriteRenderer> ().sprite.texture;
				CreateAlphaTexture (soapTexture);
				soapTexture.Apply ();
			}
			StartCoroutine (UIController.instance.PlayParticleEffect ());
			// Setting the task type to None stops both checks in Update, so the completion block
			// runs once.
			UIController.instance.currentTaskType = TaskType.None;
			// Setting the tool to None after the comb also stops the soap check in Update from
			// running again.
			if (currentSelectedTool == Tool.Comb) {
				currentSelectedTool = Tool.None;
			}
		}
	}

	void CalculateTotalPercentageForEat ( )
	{
		UIController.instance.healthBar.size = counterForFood / 5f;
		if (UIController.instance.healthBar.size == 1 && !MoveTool.instance.toolSelected) {
			StartCoroutine (UIController.instance.PlayParticleEffect ());
			UIController.instance.currentTaskType = TaskType.None;
		}
	}

	void CalculateTotalPercentageForNailCut ( )
	{
		// Integer counter over a float total. For example, 3 cuts give 0.75, and 4 fill the bar.
		UIController.instance.healthBar.size = counterForNailCut / 4f;
		if (UIController.instance.healthBar.size == 1 && !MoveTool.instance.toolSelected) {
			// Stops every coroutine started on this component, including the hand scale-in and the
			// pointing-hand coroutine that ResetChild started here.
			StopAllCoroutines ();
			// Clears the children of characterParent's second child before the hand shrinks back
			// to startPosition.
			for (int i = 0; i < UIController.instance.characterParent.transform.GetChild (1).childCount; i++) {
				if (UIController.instance.characterParent.transform.GetChild (1).GetChild (i).gameObject != null) {
					Destroy (UIController.instance.characterParent.transform.GetChild (1).GetChild (i).gameObject);
				}
			}
			StartCoroutine (ScaleHandForNailCut ("minus"));
			StartCoroutine (UIController.instance.PlayParticleEffect ());
			UIController.instance.currentTaskType = TaskType.None;
		}
	}

	void CalculateTotalPercentageForSurgery ( )
	{
		UIController.instance.healthBar.size = counterForLice / 3f;
		if (UIController.instance.healthBar.size == 1 && !MoveTool.instance.toolSelected) {
			StopAllCoroutines ();
			StartCoroutine (UIController.instance.PlayParticleEffect ());
			UIController.instance.currentTaskType = TaskType.None;
		}
	}

	public void CalculatePercentageForVirus ( )
	{
		UIController.instance.healthBar.size = counterForVirus / 10f;
		if (UIController.instance.healthBar.size == 1 && !MoveTool.instance.toolSelected) {
			StartCoroutine (UIController.instance.PlayParticleEffect ());
			// Completing a virus task also hides MoveTool's blinking scope.
			MoveTool.instance.blinkScope.SetActive (false);
			UIController.instance.currentTaskType = TaskType.None;
		}
	}

	public void CalculatePercentageForVirusSurgery ( )
	{
		UIController.instance.healthBar.size = counterForVirus / 4f;
		if (UIController.instance.healthBar.size == 1 && !MoveTool.instance.toolSelected) {
			StartCoroutine (UIController.instance.PlayParticleEffect ());
			MoveTool.instance.blinkScope.SetActive (false);
			UIController.instance.currentTaskType = TaskType.None;
		}
	}

	/// <summary>
	/// Overwrites every pixel of tex with Color.clear and returns the same texture. Callers must
	/// call Apply for the change to be shown.
	/// </summary>
	Texture2D CreateAlphaTexture (Texture2D tex)
	{
		Color[] colors = tex.GetPixels ();
		Color[] transparentColors = new Color[colors.Length];
		for (int i = 0; i < colors.Length; i++) {
			transparentColors [i] = Color.clear;
		}
		tex.SetPixels (transparentColors);
		return tex;
	}

	/// <summary>
	/// Copies a flattened array in GetPixels order, row by row from the bottom. Pixel (x, y) reads
	/// colors[y × width + x]; for example, (3, 2) in a 256-wide texture reads index 515. The array
	/// must hold at least width × height entries.
	/// </summary>
	void GetOriginalColor (Texture2D tex, Color[] colors)
	{
		for (int y = 0; y < tex.height; y++) {
			for (int x = 0; x < tex.width; x++) {
				tex.SetPixel (x, y, colors [y * tex.width + x]);
			}
		}
	}

	/// <summary>
	/// Toggling Tools off and on re-runs the OnDisable/OnEnable callbacks of its components. All
	/// children are then hidden, and only the one at index is shown and moved back to its
	/// SetPosition.defaultPosition. An index past the last child leaves every tool hidden.
	/// </summary>
	public void EnableTools (int index)
	{
		Tools.SetActive (false);
		Tools.SetActive (true);
		for (int i = 0; i < Tools.transform.childCount; i++) {
			Tools.transform.GetChild (i).gameObject.SetActive (false);
		}
		if (index < Tools.transform.childCount) {
			MoveTool.instance.isContain = false;
			Tools.transform.GetChild (index).gameObject.SetActive (true);
			Tools.transform.GetChild (index).transform.localPosition = Tools.transform.GetChild (index).GetComponent<SetPosition> ().defaultPosition;
		}
	}

	/// <summary>
	/// Each frame lerps from the current value by a growing t, so the motion eases in. t rises
	/// about 0.1 per unscaled second, so it runs about 10 seconds and still runs while timeScale is
	/// 0. Once t reaches 1, Lerp lands exactly on the target.
	/// </summary>
	IEnumerator ScaleMouthForBrush ( )
	{
		float time = 0f;
		while (time < 1f) {
			time += Time.unscaledDeltaTime * 0.1f;
			Teeth.transform.localScale = Vector3.Lerp (Teeth.transform.localScale, new Vector3 (0.7f, 0.7f, 1f), time);
			Teeth.transform.localPosition = Vector3.Lerp (Teeth.transform.localPosition, targetPosition, time);
			yield return 0;
		}
	}

	/// <summary>
	/// "plus" grows the hand to 0.7 toward targetPosition, and "minus" shrinks it to zero back at
	/// startPosition. Any other string ends at once.
	/// </summary>
	IEnumerator ScaleHandForNailCut (string scaleInOut)
	{
		if (scaleInOut == "plus") {
			float time = 0f;
			while (time < 1f) {
				time += Time.unscaledDeltaTime * 0.1f;
				hand.transform.localScale = Vector3.Lerp (hand.transform.localScale, new Vector3 (0.7f, 0.7f, 1f), time);
				hand.transform.localPosition = Vector3.Lerp (hand.transform.localPosition, targetPosition, time);
				yield return 0;
			}
		} else if (scaleInOut == "minus") {
			float time = 0f;
			while (time < 1f) {
				time += Time.unscaledDeltaTime * 0.1f;
				hand.transform.localScale = Vector3.Lerp (hand.transform.localScale, new Vector3 (0f, 0f, 1f), time);
				hand.transform.localPosition = Vector3.Lerp (hand.transform.localPosition, startPosition, time);
				yield return 0;
			}
		}
	}

	/// <summary>
	/// Indices 1 to 5 map to Soap, Water, Dryer, Comb and None. Any other index leaves the current
	/// tool unchanged.
	/// </summary>
	void SelectTool ( int index )
	{
		switch (index) {
		case 1:
			currentSelectedTool = Tool.Soap;
			break;
		case 2:
			currentSelectedTool = Tool.Water;
			break;
		case 3:
			currentSelectedTool = Tool.Dryer;
			break;
		case 4:
			currentSelectedTool = Tool.Comb;
			break;
		case 5:
			currentSelectedTool = Tool.None;
			break;
		}
	}

	/// <summary>
	/// Valid only after CreateDefaultCharacterTexture has built Head and Tail with their animation
	/// components.
	/// </summary>
	public void StopHeadTailAnimation ( )
	{
		Head.GetComponent<HeadAnimation> ().changeAngle = false;
		Tail.GetComponent<TailAnimation> ().StopAllCoroutines ();
	}
}
