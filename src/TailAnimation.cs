/*
 * Loops the tail sprite according to UIController.instance.currentTaskType read on enable. The
 * seven side-view task types use UIController's sideViewSprite entries 3 and 4, so that array
 * needs at least five; others use this object's two front-view sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TailAnimation : MonoBehaviour
{

    SpriteRenderer thisRenderer;
    Image thisImage;
    public Sprite[] frontViewSprite;
    float timeInterVal = 0.8f;

    void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        TaskType taskType = UIController.instance.currentTaskType;

        if (taskType == TaskType.Soap || taskType == TaskType.InjectionLaser ||
            taskType == TaskType.InjectionSkinExamine || taskType == TaskType.InjectionXRay
            || taskType == TaskType.Surgery || taskType == TaskType.InjectionVirus
            || taskType == TaskType.SurgeryVirus)
        {
            StartCoroutine(PlayAnimation(timeInterVal));
        }
        else
        {
            StartCoroutine(PlayAnimationFrontView(0.2f));
        }
    }

     // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Sprite 3 appears after 0.8 s and sprite 4 0.4 s later, then the cycle repeats as a new
    /// coroutine.
    /// </summary>
    IEnumerator PlayAnimation(float waitSec)
    {
        yield return new WaitForSeconds(waitSec);
        thisRenderer.sprite = UIController.instance.sideViewSprite[3];
        yield return new WaitForSeconds(waitSec / 2.0f);
        thisRenderer.sprite = UIController.instance.sideViewSprite[4];
        StartCoroutine(PlayAnimation(timeInterVal));



    }

    IEnumerator PlayAnimationFrontView(float waitSec)
    {
        // The first cycle uses the 0.2 s passed from OnEnable: 0.1 s on sprite 0 and 0.2 s on
        // sprite 1; later cycles use 0.4 s and 0.8 s.
        thisRenderer.sprite = frontViewSprite[0];
        yield return new WaitForSeconds(waitSec / 2.0f);
        thisRenderer.sprite = frontViewSprite[1];
        yield return new WaitForSeconds(waitSec);
        StartCoroutine(PlayAnimationFrontView(timeInterVal));
    }

}
