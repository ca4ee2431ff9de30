/*
 * Runs a four-stage drag-and-drop surgery. Each child of this object is a tool, and the child of
 * BG with the same index holds the marks that tool must clear. counter is the current stage, and
 * only that stage's tool and marks get colliders. A press picks a tool by raycast, holding drags
 * it within fixed bounds, and release checks the stage and lerps the tool back home. If changeTool
 * is set when the tool arrives, the stage advances and a particle effect plays for 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurgeryTool : MonoBehaviour
{
    public GameObject selectedObject;
    public bool toolSelected;
    public bool startLerp;
    public bool changeTool;
    private Vector3 touchPosition;
    private Vector3 defaultPosition;
    public Transform BG;
    public List<Vector3> posForArrow1;
    public List<Vector3> posForArrow2;
    public Transform Arrow;
    /// <summary>
    /// Current stage index. It advances only when a released tool finishes lerping home with
    /// changeTool set.
    /// </summary>
    private int counter;
    public GameObject particleEffect;


    private void OnEnable()
    {
        // Resets to stage 0. All four stages are disabled first so that only stage 0's tool and
        // marks can be hit, then every mark is restored to its starting state.
        counter = 0;
        DisableAllCollider();
        EnableCollider();
        SetDefault();
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetMouseButtonDown(0))
        {
            // Picks are ignored while the UI particle effect or MainGamePlay child 1 is active, or
            // once skip has been clicked.
            if (!UIController.instance.particleEffect.gameObject.activeInHierarchy)
            {
                if (!UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(1).gameObject.activeInHierarchy)
                {
                    if (!UIController.instance.isSkipButtonClicked)
                    {
                        RaycastHit2D[] hits;
                        hits = Physics2D.GetRayIntersectionAll(Camera.main.ScreenPointToRay(Input.mousePosition));
                        if (hits != null)
                        {
                            // Every hit is checked, so if several surgery tools lie under the
                            // pointer, the last one in the array becomes selected.
                            for (int i = 0; i < hits.Length; i++)
                            {
                                RaycastHit2D hit = hits[i];

                                if (hit.collider.transform.tag == "surgery tool")
                                {
                                    toolSelected = true;
                                    startLerp = false;
                                    selectedObject = hit.collider.transform.gameObject;
                                    // The return target comes from the tool's SetPosition
                                    // component. The tool's idle scaling is stopped while it is
                                    // held.
                                    defaultPosition = selectedObject.GetComponent<SetPosition>().defaultPosition;
                                    selectedObject.GetComponent<ScalingEffect>().StopScaling();

                                    if (selectedObject.name == "Laser light")
                                    {
                                        selectedObject.transform.GetChild(0).gameObject.SetActive(true);
                                    }

                                    // Hints exist only for stages 0 to 2. posForArrow1 and
                                    // posForArrow2 need an entry per stage, and each arrow moves
                                    // between its entry and 0.2 units above it.
                                    if (counter < 3)
                                    {
                                        Arrow.gameObject.SetActive(true);

                                        CheckTaskForHint();

                                        if (Arrow.GetChild(0).gameObject.activeInHierarchy)
                                        {
                                            Arrow.GetChild(0).GetComponent<Arrow>().startPos = posForArrow1[counter];
                                            Arrow.GetChild(0).GetComponent<Arrow>().nextPosition = new Vector3(0, 0.2f, 0) + posForArrow1[counter];
                                            Arrow.GetChild(0).GetComponent<Arrow>().StartMove();
                                        }

                                        if (Arrow.GetChild(1).gameObject.activeInHierarchy)
                                        {
                                            Arrow.GetChild(1).GetComponent<Arrow>().startPos = posForArrow2[counter];
                                            Arrow.GetChild(1).GetComponent<Arrow>().nextPosition = new Vector3(0, 0.2f, 0) + posForArrow2[counter];
                                            Arrow.GetChild(1).GetComponent<Arrow>().StartMove();
                                        }
                                    }

                                }
                            }
                        }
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
                // The tool follows the pointer in world space, kept inside x −2.5..2.5 and y
                // −3.9..3.4, with z at 0.
                selectedObject.transform.position = new Vector3(Mathf.Clamp(touchPosition.x, -2.5f, 2.5f), Mathf.Clamp(touchPosition.y, -3.9f, 3.4f), touchPosition.z);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (selectedObject != null)
            {
                if (toolSelected)
                {
                    toolSelected = false;
                    startLerp = true;
                    if (selectedObject.name == "Laser light")
                    {
                        selectedObject.transform.GetChild(0).gameObject.SetActive(false);
                    }
                    // changeTool is decided at release, before the lerp home, so the stage
                    // advances only after the tool has returned.
                    CheckTaskComplete();
                    Arrow.gameObject.SetActive(false);
                }
            }
        }


        // Each frame closes 5 × dt of the remaining gap, which eases the tool out. V3Equal ends
        // the lerp once the tool is within about 0.03 units.
        if(startLerp)
        if (selectedObject != null)
        {

                selectedObject.transform.position = Vector3.Lerp(selectedObject.transform.position, defaultPosition, 5 * Time.deltaTime);
                if (V3Equal(selectedObject.transform.position, defaultPosition))
                {
                    startLerp = false;
                    // The tool's collider is switched on again on arrival, so it can be picked up
                    // again.
                    selectedObject.GetComponent<BoxCollider2D>().enabled = true;
                    selectedObject = null;
                    if (changeTool)
                    {
                        // On a stage advance, the next stage's colliders replace the current ones
                        // and DrawingController.counterForVirus mirrors the new stage. The
                        // particle effect is switched off again after 1.5 s.
                        counter++;
                        DisableAllCollider();
                        EnableCollider();
                        changeTool = false;
                      
                        DrawingController.instance.counterForVirus = counter;
                        particleEffect.SetActive(true);
                        StartCoroutine(DisableParticleEffect());
                    }
                }

           
        }
    }

    /// <summary>
    /// True when the squared distance is under 0.001, that is, when the points are closer than
    /// about 0.0316.
    /// </summary>
    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.001;
    }

    /// <summary>
    /// Assumes BG and this object each have at least four children. For each stage it disables
    /// every mark collider, the tool's collider and the tool's ScalingEffect, stopping that
    /// effect's coroutines.
    /// </summary>
    private void DisableAllCollider()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < BG.GetChild(i).childCount; j++)
            {

                BG.GetChild(i).GetChild(j).GetComponent<BoxCollider2D>().enabled = false;
            }
            transform.GetChild(i).GetComponent<ScalingEffect>().StopAllCoroutines();
            transform.GetChild(i).GetComponent<ScalingEffect>().enabled = false;
            transform.GetChild(i).GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    private void EnableCollider()
    {
        // Once counter passes the last tool, nothing is enabled and every stage stays inactive.
        if (counter< transform.childCount)
        {
            for (int j = 0; j < BG.GetChild(counter).childCount; j++)
            {

                BG.GetChild(counter).GetChild(j).GetComponent<BoxCollider2D>().enabled = true;
            }
            transform.GetChild(counter).GetComponent<ScalingEffect>().enabled = true;
            transform.GetChild(counter).GetComponent<BoxCollider2D>().enabled = true;
        }
        
    }

    /// <summary>
    /// A stage is complete when every mark passes its test: stage 0 needs x scale at most 0.1,
    /// stage 1 alpha at most 0.7, stage 2 alpha at most 0.9, and stage 3 every SurgeryVirusMovement
    /// dead. The first failing mark sets changeTool false and ends the loop. For example, stage 1
    /// alphas 0.5 then 0.8 give true and then false. With no marks, changeTool keeps its old value.
    /// </summary>
    private void CheckTaskComplete()
    {
        for (int i = 0; i < BG.GetChild(counter).childCount; i++)
        {
            if(counter == 0)
            {
                if(BG.GetChild(counter).GetChild(i).localScale.x > 0.1f)
                {
                    changeTool = false;
                    break;
                }
                changeTool = true;
            }
            else if (counter == 1)
            {
                if (BG.GetChild(counter).GetChild(i).GetComponent<SpriteRenderer>().color.a > 0.7f)
                {
                    changeTool = false;
                    break;
                }
                changeTool = true;
            }
            else if (counter == 2)
            {
                if (BG.GetChild(counter).GetChild(i).GetComponent<SpriteRenderer>().color.a > 0.9f)
                {
                    changeTool = false;
                    break;
                }
                changeTool = true;
            }
            else if (counter == 3)
            {
                if (!BG.GetChild(counter).GetChild(i).GetComponent<SurgeryVirusMovement>().isDie)
                {
                    changeTool = false;
                    break;
                }
                changeTool = true;
            }
        }
    }

    /// <summary>
    /// Applies the same thresholds as CheckTaskComplete: it shows arrow child i for each unfinished
    /// mark i and hides it otherwise. Arrow therefore needs at least as many children as the stage
    /// has marks. Stage 3 is not handled.
    /// </summary>
    private void CheckTaskForHint()
    {
        for (int i = 0; i < BG.GetChild(counter).childCount; i++)
        {
            if (counter == 0)
            {
                if (BG.GetChild(counter).GetChild(i).localScale.x > 0.1f)
                {
                    Arrow.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    Arrow.GetChild(i).gameObject.SetActive(false);
                }
            }
            else if (counter == 1)
            {
                if (BG.GetChild(counter).GetChild(i).GetComponent<SpriteRenderer>().color.a > 0.7f)
                {
                    Arrow.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    Arrow.GetChild(i).gameObject.SetActive(false);
                }
            }
            else if (counter == 2)
            {
                if (BG.GetChild(counter).GetChild(i).GetComponent<SpriteRenderer>().color.a > 0.9f)
                {
                    Arrow.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    Arrow.GetChild(i).gameObject.SetActive(false);
                }
            }
           
        }
    }

    /// <summary>
    /// Restores the marks. Stage 0 returns to scale 2 and stage 1 to opaque white. Stage 2 returns
    /// to zero scale and opaque white with its first child hidden. Stage 3 marks are reactivated
    /// and marked alive.
    /// </summary>
    private void SetDefault()
    {
        for (int i = 0; i < BG.GetChild(0).childCount; i++)
        {
            BG.GetChild(0).GetChild(i).transform.localScale = new Vector3(2,2,1);        
        }

        for (int i = 0; i < BG.GetChild(1).childCount; i++)
        {
            BG.GetChild(1).GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1 ,1 ,1,1);
        }
        for (int i = 0; i < BG.GetChild(2).childCount; i++)
        {
            BG.GetChild(2).GetChild(i).transform.localScale = new Vector3(0, 0, 1);
            BG.GetChild(2).GetChild(i).GetChild(0).gameObject.SetActive(false);
            BG.GetChild(2).GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        for (int i = 0; i < BG.GetChild(3).childCount; i++)
        {
            BG.GetChild(3).GetChild(i).gameObject.SetActive(true);
            BG.GetChild(3).GetChild(i).GetComponent<SurgeryVirusMovement>().isDie = false;
        }
    }

    private IEnumerator DisableParticleEffect()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 keeps the effect on.
        yield return new WaitForSeconds(1.5f);
        particleEffect.SetActive(false);
    }
}
