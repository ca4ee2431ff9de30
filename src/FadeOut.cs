/*
 * Fades a sprite out or in a little each frame and, when a childless sprite has fully faded out,
 * grows the cutMark object and enables its collider. fadeOut is public and is only ever cleared
 * here; fadeIn is raised on enable only for an object named "lotion". While fadeOut is set it
 * cancels fadeIn, so a fade-out overrides a fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeOut : MonoBehaviour
{
    SpriteRenderer thisRenderer;
    public bool fadeOut;
    bool fadeIn;
    bool scaleIn;
    Vector3 startScale;
    Vector3 targetScale;
    public GameObject cutMark;

    void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        targetScale = new Vector3(2.0f, 2.0f, 1.0f);
    }

    void OnEnable()
    {
        if (gameObject.name == "lotion")
        {
            fadeIn = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (fadeOut)
        {
            fadeIn = false;
            Color tempColor = thisRenderer.color;
            // Alpha drops by 0.01 per frame, not per second, so a full fade from 1 takes about 100
            // frames; the final step is not written, leaving alpha just above zero.
            tempColor.a -= 0.01f;
            if (tempColor.a > 0.0f)
            {
                thisRenderer.color = tempColor;
                if (transform.childCount > 0)
                {
                     // The first child, if any, fades with the same colour, and having a child
                     // also stops the cutMark growth below.
                     transform.GetChild(0).GetComponent<SpriteRenderer>().color = tempColor;
                }
            }
            else
            {
                fadeOut = false;
                if (transform.childCount <= 0)
                {
                    StartCoroutine(ScaleInOut("plus"));
                }
               
            }

        }

        if (fadeIn)
        {

            Color tempColor = thisRenderer.color;
            tempColor.a += 0.01f;
            if (tempColor.a < 1.0f)
            {
                thisRenderer.color = tempColor;
            }
            else
            {
                fadeIn = false;
            }

        }
    }

    IEnumerator ScaleInOut(string scaleInOut)
    {
        float t = 0.0f;
        if (scaleInOut == "plus")
        {
            // startScale is never assigned, so it is Vector3.zero and the mark grows from nothing
            // to twice its size.
            cutMark.transform.localScale = startScale;
            while (!V3Equal(cutMark.transform.localScale, targetScale))
            {
                t += (-Mathf.Abs(0.5f - t) + 0.5f + 0.05f) * Time.unscaledDeltaTime * 6f;
                cutMark.transform.localScale = Vector3.Lerp(cutMark.transform.localScale, targetScale, t);
                yield return 0;
            }
            cutMark.GetComponent<BoxCollider2D>().enabled = true;


        }

        else if (scaleInOut == "minus")
        {
            cutMark.transform.localScale = targetScale;
            while (!V3Equal(cutMark.transform.localScale, startScale))
            {
                t += (-Mathf.Abs(0.5f - t) + 0.5f + 0.05f) * Time.unscaledDeltaTime * 6f;
                cutMark.transform.localScale = Vector3.Lerp(cutMark.transform.localScale, startScale, t);
                yield return 0;
            }




        }



    }

    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.001f;
    }

}
