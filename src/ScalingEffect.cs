/*
 * Pulses the object endlessly between its starting scale and 0.8 while enabled. Each phase eases
 * the scale toward its goal and then starts the opposite phase as a new coroutine; StopScaling
 * ends the pulse and restores the starting scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScalingEffect : MonoBehaviour
{
    SpriteRenderer thisRenderer;
    Vector3 startScale;
    Vector3 targetScale;

    void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        // Recorded before any pulse runs, so StopScaling can restore it.
        startScale = transform.localScale;
        targetScale = new Vector3(0.8f, 0.8f, 1.0f);
      
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }



    void OnEnable()
    {


        StartCoroutine(ScaleInOut("plus"));


    }


    IEnumerator ScaleInOut(string scaleInOut)
    {
        float t = 0.0f;
        if (scaleInOut == "plus")
        {
            transform.localScale = startScale;
            while (!V3Equal(transform.localScale, targetScale))
            {
                // The step factor is 0.05 at t = 0 and 0.55 at t = 0.5, times 6 per unscaled
                // second, so each phase finishes even when Time.timeScale is 0.
                t += (-Mathf.Abs(0.5f - t) + 0.5f + 0.05f) * Time.unscaledDeltaTime * 6f;
                transform.localScale = Vector3.Lerp(transform.localScale, targetScale, t);
                yield return 0;
            }
            StartCoroutine(ScaleInOut("minus"));


        }

        else if (scaleInOut == "minus")
        {
            transform.localScale = targetScale;
            while (!V3Equal(transform.localScale, startScale))
            {
                t += (-Mathf.Abs(0.5f - t) + 0.5f + 0.05f) * Time.unscaledDeltaTime * 6f;
                transform.localScale = Vector3.Lerp(transform.localScale, startScale, t);
                yield return 0;
            }
            StartCoroutine(ScaleInOut("plus"));


        }

    }

    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.001f;
    }

    public void StopScaling()
    {
        StopAllCoroutines();
        transform.localScale = startScale;
    }

}
