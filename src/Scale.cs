/*
 * Plays an intro scale on a UI element when enabled. An object named "light" grows vertically from
 * 0 to 1 in steps of 0.02; any other object is hidden for 1.5 s, then shown at scale 2.5 and
 * shrunk by 0.1 per step toward 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scale : MonoBehaviour
{
    Image thisRenderer;
    void Awake()
    {
        thisRenderer = GetComponent<Image>();
    }

    void OnEnable()
    {
        if (gameObject.name == "light")
        {
            transform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
            StartCoroutine(ScaleThisY(0.0f));
        }
        else
        {
            thisRenderer.enabled = false;
            transform.localScale = new Vector3(2.5f, 2.5f, 1.0f);
            StartCoroutine(ScaleThisX(1.5f));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator ScaleThisX(float waitSec)
    {
        // WaitForSeconds(0) still yields, so after the first call each step falls on a later
        // frame: from 2.5 the shrink takes about 15 frames.
        yield return new WaitForSeconds(waitSec);
        thisRenderer.enabled = true;
        if (transform.localScale.x > 1.0f)
        {
            float scaleValue = transform.localScale.x;
            scaleValue -= 0.1f;
            transform.localScale = new Vector3(scaleValue, scaleValue, 1.0f);
            StartCoroutine(ScaleThisX(0.0f));
        }
        else
        {
            StopAllCoroutines();
        }


    }

    public IEnumerator ScaleThisY(float waitSec)
    {
        yield return new WaitForSeconds(waitSec);

        // From 0 this takes about 50 frames; x is forced to 1 on every step.
        if (transform.localScale.y < 1.0f)
        {
            float scaleValue = transform.localScale.y;
            scaleValue += 0.02f;
            transform.localScale = new Vector3(1.0f, scaleValue, 1.0f);
            StartCoroutine(ScaleThisY(0.0f));

        }
        else
        {
            // StopAllCoroutines also ends any other coroutine on this component.
            StopAllCoroutines();
        }
    }

}
