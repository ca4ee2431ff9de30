/*
 * Moves a glass object around the screen with an on-screen stick. Once collisionDetected is set
 * (in this code, only by level 6's bounds test), it glides the glass to a fixed point and triggers
 * the level's next step. UI pointer events write inputVector, and Update moves the glass by it
 * each frame and handles arrival. Level 6 uses the assigned glass; other levels use the camera's
 * first child.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VirtualJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    public static VirtualJoystick instance;
    private Image joyStickImage;
    private Vector3 inputVector;
    private Image bgImage;
    public Vector3 prevPos;
    private Vector3 destinationPoint;
    public GameObject glass;
    public GameObject target;
    public bool isReadched;
    public bool collisionDetected;
    private float cameraZValue = 6.3f;

    private void OnEnable()
    {
        // Other levels take the camera's first child as the glass and park it at local (-1.8,
        // -3.5, 6.3). Level 6 keeps the assigned glass and places it at its parent's origin.
        if (LevelManager.instance.currentLevelNumber != 6)
        {
            glass = Camera.main.transform.GetChild(0).gameObject;
            glass.transform.localPosition = new Vector3(-1.8f, -3.5f, cameraZValue);

            glass.SetActive(true);
        }
        else
        {
            glass.transform.localPosition = Vector3.zero;
        }

        collisionDetected = false;
        isReadched = false;
        inputVector = Vector3.zero;
        joyStickImage.rectTransform.anchoredPosition = Vector2.zero;
    }

    private void Awake()
    {
        bgImage = GetComponent<Image>();
        joyStickImage = transform.GetChild(0).GetComponent<Image>();
    }

    void Update()
    {
        if (inputVector!=Vector3.zero && !collisionDetected)
        {
            // The glass moves 0.05 units per frame for each unit of stick, so its speed depends on
            // frame rate. The world position is then clamped to x ±2.13 and y −3.3..3 with z 0,
            // and the local z is set per level.
            glass.transform.position += new Vector3(0.05f * HoriZontal(), 0.05f * Vertical(), cameraZValue);
            glass.transform.position = new Vector2(Mathf.Clamp(glass.transform.position.x, -2.13f, 2.13f), Mathf.Clamp(glass.transform.position.y, -3.3f, 3f));

            if (LevelManager.instance.currentLevelNumber== 6)
            {
                Vector3 temp = glass.transform.localPosition;
                temp.z = 0;
                glass.transform.localPosition = temp;
                // On a hit, stick movement stops and the glide to destinationPoint begins.
                if (glass.GetComponent<BoxCollider2D>().bounds.Intersects(target.transform.GetComponent<BoxCollider2D>().bounds))
                {
                    collisionDetected = true;
                }
            }
            else
            {
                Vector3 temp = glass.transform.localPosition;
                temp.z = cameraZValue;
                glass.transform.localPosition = temp;
            }
        }

        if (collisionDetected && !isReadched)
        {
            // Each frame closes 6 × dt of the gap. Arrival is judged on x alone within 0.01; the
            // position is then snapped, and isReadched blocks any repeat.
            glass.transform.localPosition = Vector3.Lerp(glass.transform.localPosition, destinationPoint, 6* Time.deltaTime);
           
            if (Mathf.Abs(destinationPoint.x-glass.transform.localPosition.x)<= 0.01f)
            {
                glass.transform.localPosition = destinationPoint;
                if (LevelManager.instance.currentLevelNumber == 6)
                {
                    StartCoroutine(UIController.instance.EnableXrayBG());
                }
                else if(LevelManager.instance.currentLevelNumber == 7)
                {
                    // Levels 7, 8 and 10 enable tool sets 8, 10 and 9, show MainGamePlay child 0
                    // and hide child 2.
                    DrawingController.instance.EnableTools(8);
                    UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(true);
                    UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(false);
                }
                else if (LevelManager.instance.currentLevelNumber == 8)
                {
                    DrawingController.instance.EnableTools(10);
                    UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(true);
                    UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(false);
                }
                else if (LevelManager.instance.currentLevelNumber == 10)
                {
                    DrawingController.instance.EnableTools(9);
                    UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(0).gameObject.SetActive(true);
                    UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(2).gameObject.SetActive(false);
                }

               
                isReadched = true;
            }
          

        }
    }

    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImage.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            // The local point is divided by the background size and doubled; stick x goes into x
            // and stick y into z. For example, a 200×200 background and local point (150, 150)
            // give (1.5, 0, 1.5). That is clamped to length 1 as (0.707, 0, 0.707), placing the
            // knob at (70.7, 70.7).
            pos.x = (pos.x / bgImage.rectTransform.sizeDelta.x);
            pos.y = (pos.y / bgImage.rectTransform.sizeDelta.y);
            inputVector = new Vector3(pos.x * 2, 0, pos.y*2);

            inputVector = (inputVector.magnitude > 1) ? inputVector.normalized : inputVector;

            joyStickImage.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImage.rectTransform.sizeDelta.x / 2), inputVector.z * (bgImage.rectTransform.sizeDelta.y / 2));
          
        }
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        if (LevelManager.instance.currentLevelNumber == 6)
        {
            // The glide target is chosen at press time, depending on the level.
            destinationPoint = new Vector3(0.6f, -3.6f, cameraZValue);
        }
        else
        {
            destinationPoint = new Vector3(-0.22f, -1.36f, cameraZValue);
        }
            // Calling OnDrag here sets the input and moves the knob on the first touch, before any
            // drag.
            OnDrag(ped);
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        prevPos = Vector3.zero;
        inputVector = Vector3.zero;
        joyStickImage.rectTransform.anchoredPosition = Vector3.zero;
    }
    

    public float HoriZontal()
    {
        // Falls back to the Horizontal input axis only when stick plus prevPos is exactly zero.
        if ((inputVector.x + prevPos.x)!=0)
        {
            return inputVector.x + prevPos.x;
               
        }
        else
        {
            return Input.GetAxis("Horizontal");
        }
    }

    public float Vertical()
    {
        if ((inputVector.z + prevPos.z) != 0)
        {
            return inputVector.z+ prevPos.z;
        }
        else
        {
            return Input.GetAxis("Vertical");
        }
    }
}
