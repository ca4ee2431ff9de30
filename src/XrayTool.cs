/*
 * Drives a drag-and-release tool tray for an X-ray examination scene. OnEnable resets the tray to
 * the first tool, hides the result markers on the X-ray background and schedules the pointing
 * hand. Update picks up a tagged tool on press, drags it inside clamped bounds, and on release
 * glides it back to where it was grabbed; if changeTool is set when it arrives, counter moves on
 * to the next tool. EnableForcep2 is a coroutine that advances counter after a delay and, at
 * counters 4 and 6, switches the active background panel. Each advance copies counter + 1 into
 * DrawingController.instance.counterForVirus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each task has an explicit integer value, so casts to and from int map exactly to these numbers.
/// </summary>
public enum TaskType
{
    None = 0, Soap = 1, Brush = 2, Eat = 3, NailCut = 4, InjectionVirus = 5, InjectionXRay = 6, InjectionSkinExamine = 7, InjectionLaser = 8, Surgery = 9, SurgeryVirus = 10
}

public class XrayTool : MonoBehaviour
{
    //This script is to on the xray tools to examine to see the xray pic
    ////this script is attached to the tools of xray animation

    // check which tool is selected
    public GameObject selectedObject;

    /// <summary>
    /// OnEnable reaches its result markers by child index 3 to 8, so the child order must stay
    /// fixed.
    /// </summary>
    public GameObject XrayBg;
    /// <summary>
    /// True from a press on a tool until release; it gates dragging and keeps the pointing hand
    /// hidden.
    /// </summary>
    public bool toolSelected;
    /// <summary>
    /// True while a released tool glides back to defaultPosition.
    /// </summary>
    public bool startLerp;

    /// <summary>
    /// When true as a tool finishes gliding home, Update advances to the next tool and clears it.
    /// </summary>
    public bool changeTool;

    Vector3 touchPosition;
    /// <summary>
    /// World position a released tool glides back to.
    /// </summary>
    Vector3 defaultPosition;

    /// <summary>
    /// Index of the active tray child; EnableTools(counter) shows only that child.
    /// </summary>
    int counter = 0;

    /// <summary>
    /// Index 1 is shown while the needle is held and index 0 after release, so at least two sprites
    /// are needed.
    /// </summary>
    public Sprite[] needle;

    private void OnEnable()
    {
        // Resetting counter before EnableTools restarts the sequence at the first tool each time
        // the object is enabled.
        counter = 0;
        EnableTools(counter);

        //for down tray
        GetComponent<Animation>().Play("Show Down Tray");

        //for xray background all the objects we need on the background
        XrayBg.transform.GetChild(3).GetComponent<SpriteRenderer>().enabled = false; //the + Sign
        // A zero y scale collapses the sign vertically so it is invisible, while its x scale stays
        // 0.8.
        XrayBg.transform.GetChild(4).localScale = new Vector3(0.8f, 0, 1); //X Sign
        XrayBg.transform.GetChild(5).GetComponent<SpriteRenderer>().enabled = false; //the - Sign

        for (int i = 0; i < XrayBg.transform.GetChild(6).transform.childCount; i++) //Excellent Image
        {
            XrayBg.transform.GetChild(6).transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = false;
        }

        XrayBg.transform.GetChild(7).localScale = new Vector3(0.8f, 0, 1); //Excellent text
        for (int i = 0; i < XrayBg.transform.GetChild(8).transform.childCount; i++) //4 Stars
        {
            // A zero x scale hides each star.
            XrayBg.transform.GetChild(8).transform.GetChild(i).localScale = new Vector3(0, 1, 1);
        }

        //the star panel
        UIController.instance.BG[8].transform.GetChild(1).localScale = new Vector3(2, 0, 1);

        // Aims the hand at the first tool after the coroutine's 1.5 second delay.
        StartCoroutine(SetPositionForPointingHand(0));
    }
    // Update is called once per frame
    void Update()
    {
        // Presses are ignored while the particle effect, the second child of the MainGamePlay
        // canvas or the skip flag is active.
        if (Input.GetMouseButtonDown(0) && !UIController.instance.particleEffect.gameObject.activeInHierarchy && !UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(1).gameObject.activeInHierarchy && !UIController.instance.isSkipButtonClicked)
        {
            // Every hit along the ray is checked, so a tool under another collider can still be
            // grabbed; if several tools are hit, the last one in the array becomes selectedObject.
            RaycastHit2D[] hit = Physics2D.GetRayIntersectionAll(Camera.main.ScreenPointToRay(Input.mousePosition));

            if (hit != null)
            {
                for (int i = 0; i < hit.Length; i++)
                {
                    if (hit[i].collider.transform.tag == "xray tool")
                    {
                        toolSelected = true;
                        // The grab point is stored so the tool can glide back to it on release; a
                        // tool caught while still gliding back keeps the home it was gliding to.
                        if (!startLerp || selectedObject != hit[i].collider.transform.gameObject)
                            defaultPosition = hit[i].collider.transform.position;
                        startLerp = false;
                        selectedObject = hit[i].collider.transform.gameObject;

                        // Swaps the needle to its held sprite.
                        if (hit[i].collider.gameObject.name == "needle") hit[i].collider.gameObject.GetComponent<SpriteRenderer>().sprite = needle[1];
                    }
                }
            }
        }

        if (Input.GetMouseButton(0))
        {
            if (toolSelected && selectedObject)
            {
                touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                touchPosition.z = 0;

                // The tool follows the pointer with z forced to 0 and clamped to x in [-3, 3] and
                // y in [-3.4, 3.4]; a pointer at (5, 1) puts the tool at (3, 1).
                selectedObject.transform.position = new Vector3(Mathf.Clamp(touchPosition.x, -3f, 3f), Mathf.Clamp(touchPosition.y, -3.4f, 3.4f), touchPosition.z);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (selectedObject != null && toolSelected)
            {
                toolSelected = false;
                startLerp = true;

                // On release the swab shows its own sprite and hides its first child.
                if (selectedObject.name == "sfs") //sweb for samples
                {
                    selectedObject.GetComponent<SpriteRenderer>().enabled = true;
                    selectedObject.transform.GetChild(0).gameObject.SetActive(false);
                }

                if (selectedObject.name == "needle") selectedObject.GetComponent<SpriteRenderer>().sprite = needle[0];
            }
        }

        if (startLerp)
        {
            if (selectedObject != null)
            {
                // Moving 5 * deltaTime of the remaining distance each frame eases the glide; at 60
                // fps that is about 8% per frame, so it never lands exactly and V3Equal ends it.
                selectedObject.transform.position = Vector3.Lerp(selectedObject.transform.position, defaultPosition, 5 * Time.deltaTime);

                if (V3Equal(selectedObject.transform.position, defaultPosition))
                {
                    startLerp = false;
                    // Turning the collider back on makes the tool grabbable again once it is home.
                    selectedObject.GetComponent<BoxCollider2D>().enabled = true;
                    // Clearing selectedObject ends the glide so later frames leave the tool alone.
                    selectedObject = null;

                    if (changeTool)
                    {
                        GetComponent<Animation>().Play("Hide Down Tray");

                        // Going from 0 to 1 shows child 1 and sets counterForVirus to 2.
                        counter++;
                        DrawingController.instance.counterForVirus = counter + 1;
                        EnableTools(counter);
                        StartCoroutine(SetPositionForPointingHand(counter));
                        GetComponent<Animation>().Play("Show Down Tray");
                        changeTool = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Squared distance under 0.001 means points within about 0.032 units count as equal; this
    /// threshold is what ends the glide.
    /// </summary>
    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.001f;
    }

    /// <summary>
    /// Hides every tray child, then shows only the child at index, resets it to its SetPosition
    /// default and enables its collider; an index at or past childCount leaves all children hidden.
    /// </summary>
    public void EnableTools(int index)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        if (index < transform.childCount)
        {
            transform.GetChild(index).gameObject.SetActive(true);
            transform.GetChild(index).transform.localPosition = transform.GetChild(index).GetComponent<SetPosition>().defaultPosition;
            transform.GetChild(index).GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    /// <summary>
    /// After 1.6 seconds, advances counter and shows that child at its default position without
    /// hiding the others. Counters 4 and 6 instead call EnableTools so only that child stays
    /// visible, and switch UIController's background to BG[8] or BG[7]. The tray must have a child
    /// at the new counter.
    /// </summary>
    public IEnumerator EnableForcep2()
    {
        yield return new WaitForSeconds(1.6f);

        counter++;
        toolSelected = false;
        DrawingController.instance.counterForVirus = counter + 1;
        transform.GetChild(counter).GetComponent<BoxCollider2D>().enabled = false;
        transform.GetChild(counter).transform.localPosition = transform.GetChild(counter).GetComponent<SetPosition>().defaultPosition;
        transform.GetChild(counter).gameObject.SetActive(true);

        if (counter == 4)
        {
            GetComponent<Animation>().Play("Hide Down Tray");
            EnableTools(counter);
            GetComponent<Animation>().Play("Show Down Tray");

            UIController.instance.DisableBG();
            UIController.instance.BG[8].SetActive(true);
        }
        if (counter == 6)
        {
            GetComponent<Animation>().Play("Hide Down Tray");
            EnableTools(counter);
            GetComponent<Animation>().Play("Show Down Tray");

            UIController.instance.DisableBG();
            UIController.instance.BG[7].SetActive(true);
        }
        // Aims the hand at the newly shown tool.
        StartCoroutine(SetPositionForPointingHand(counter));
        transform.GetChild(counter).GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// After 1.5 seconds, aims the hand from the given tool's world position to the blinking
    /// object's local position, and shows it only if no tool is held and the skip panel is hidden;
    /// an index past the last child keeps the previous start position.
    /// </summary>
    public IEnumerator SetPositionForPointingHand(int toolIndex)
    {
        yield return new WaitForSeconds(1.5f);

        if (toolIndex < transform.childCount) UIController.instance.hand.GetComponent<LerpHand>().startPosition = transform.GetChild(toolIndex).transform.position;
        UIController.instance.hand.GetComponent<LerpHand>().targetPosition = UIController.instance.blinkObject.transform.localPosition;

        if (!toolSelected && !UIController.instance.SkipPanel.activeInHierarchy)
        {
            UIController.instance.hand.SetActive(true);
        }
    }
}
