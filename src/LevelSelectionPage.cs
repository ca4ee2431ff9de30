/*
 * Scrolls the level list so the last unlocked level is in view each time the page is enabled. The
 * scroll stops once it is close enough or when the player presses the mouse.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionPage : MonoBehaviour
{
    bool startLerp;
    Vector2 targetPosition;
    ScrollRect scrollrect;

    void Awake()
    {
        scrollrect = GetComponent<ScrollRect>();
    }

    void Start()
    {
        
        targetPosition = SetTargetPosition();
        
    }

    void OnEnable()
    {
        // The target is read again on each enable, so newly unlocked levels are taken into
        // account.
        targetPosition = SetTargetPosition();
        startLerp = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (startLerp)
        {
            // Lerping by Time.deltaTime covers a fraction of the remaining gap each frame, which
            // eases the motion out; at 60 fps that is about 1.7%.
            scrollrect.normalizedPosition = Vector2.Lerp(scrollrect.normalizedPosition,targetPosition,Time.deltaTime);
            // Stops at a distance under 0.01.
            if(V2Equal(scrollrect.normalizedPosition, targetPosition))
            {
                startLerp = false;
            }
            
        }
        // A press hands control to the player so the automatic scroll doesn't pull against a drag.
        if (Input.GetMouseButtonDown(0))
        {
            startLerp = false;
        }
    }

    /// <summary>
    /// Maps the last unlocked level to a vertical normalized position, where 0 is the bottom and 1
    /// the top; level 7 gives 0.48, and unknown numbers give the bottom.
    /// </summary>
    Vector2 SetTargetPosition()
    {
        Vector2 targetVector = Vector2.zero;

        switch (LevelManager.instance.lastUnlockedLevelNumber)
        {
            case 1:
                targetVector = Vector2.zero;
                break;
            case 2:
                targetVector = new Vector2(0,0);
                break;
            case 3:
                targetVector = new Vector2(0, 0.1f);
                break;
            case 4:
                targetVector = new Vector2(0, 0.13f);
                break;
            case 5:
                targetVector = new Vector2(0, 0.24f);
                break;
            case 6:
                targetVector = new Vector2(0, 0.34f);
                break;
            case 7:
                targetVector = new Vector2(0,  0.48f);
                break;
            case 8:
                targetVector = new Vector2(0,  0.6f);
                break;
            case 9:
                targetVector = new Vector2(0,  0.66f);
                break;
            case 10:
                targetVector = new Vector2(0,  0.78f);
                break;
            case 11:
                targetVector = new Vector2(0,  0.87f);
                break;
            case 12:
                targetVector = new Vector2(0,  0.98f);
                break;
            default:
                break;
        }
        return targetVector;
    }

    public bool V2Equal(Vector2 a, Vector2 b)
    {
        return Vector2.SqrMagnitude(a - b) < 0.0001f;
    }
}
