/*
 * Animates the head according to UIController.instance.currentTaskType. On enable, side-view task
 * types start a loop over UIController's side sprites and the rest start a front-view loop. Every
 * frame, outside the Eat task and while changeAngle is set, the head rocks between -5 and +5
 * degrees; otherwise its rotation is reset to zero. Eat replaces any running loop with a chewing
 * sequence that, once counterForFood reaches 4, clears the task.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeadAnimation : MonoBehaviour
{
    SpriteRenderer thisRenderer;
    Image thisImage;
    float target;
    Vector3 currentAngle;
    public Sprite[] frontViewSprite;
    public bool changeAngle;

    float timeInterVal = 2.6f;

    void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        currentAngle = transform.eulerAngles;
        target = -5.0f;
        changeAngle = true;
    }

    void OnEnable()
    {


        TaskType taskType = UIController.instance.currentTaskType;

        // Seven task types use the side view; any other value, including Eat and None, gets the
        // front view.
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
        if (UIController.instance.currentTaskType != TaskType.Eat && changeAngle)
        {

                PlayAnimation();

        }
        else
        {
            if (transform.localRotation.z != 0.0f)
            {
                transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            }

        }

    }
    IEnumerator PlayAnimation(float waitSec)
    {
        yield return new WaitForSeconds(waitSec);
        thisRenderer.sprite = UIController.instance.sideViewSprite[1];
        yield return new WaitForSeconds(0.2f);
        thisRenderer.sprite = UIController.instance.sideViewSprite[0];
        StartCoroutine(PlayAnimation(timeInterVal));



    }

    IEnumerator PlayAnimationFrontView(float waitSec)
    {
        thisRenderer.sprite = frontViewSprite[1];
        yield return new WaitForSeconds(0.2f);
        thisRenderer.sprite = frontViewSprite[0];
        yield return new WaitForSeconds(waitSec);
        StartCoroutine(PlayAnimationFrontView(timeInterVal));
    }

    public IEnumerator PlayEatingAnimation(float waitSec)
    {
        for (int i = 0; i < 4; i++)
        {
            thisRenderer.sprite = UIController.instance.frontViewForEatingAnimation[1];
            yield return new WaitForSeconds(waitSec);
            thisRenderer.sprite = UIController.instance.frontViewForEatingAnimation[0];
            yield return new WaitForSeconds(waitSec);
        }

        // Only after the fourth food item is counted does the head show the last eating sprite and
        // set the task to None, which lets Update resume rocking.
        if (DrawingController.instance.counterForFood == 4)
        {
            thisRenderer.sprite = UIController.instance.frontViewForEatingAnimation[2];
            yield return new WaitForSeconds(1f);
            UIController.instance.currentTaskType = TaskType.None;
            StartCoroutine(PlayAnimationFrontView(timeInterVal));
        }
        else
        {
            StartCoroutine(PlayAnimationFrontView(timeInterVal));
        }
        
        
     
    }

    public void Eat()
    {
        // Ends the idle loops first, so only one sprite sequence drives the renderer.
        StopAllCoroutines();
        StartCoroutine(PlayEatingAnimation(0.15f));
    }


    void PlayAnimation()
    {
        currentAngle = new Vector3(currentAngle.x, currentAngle.y, Mathf.LerpAngle(currentAngle.z, target, Time.deltaTime * 3.0f));
        transform.eulerAngles = currentAngle;

        // LerpAngle closes about 5% of the gap per frame at 60 fps and never quite reaches the
        // target, so the target flips once the angle is 0.01 to 0.05 degrees from it.
        if (currentAngle.z> -4.99f && currentAngle.z < -4.95f)
        {
            target = 5.0f;
        }
        else if (currentAngle.z < (4.99f) && currentAngle.z > (4.95f))
        {
            target = -5.0f;
        }
    }


}
