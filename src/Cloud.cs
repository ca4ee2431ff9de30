/*
 * Drifts the object endlessly between startPos and nextPosition in local space, choosing the first
 * direction at random each time it is enabled. Each leg runs as its own coroutine, which eases
 * toward the end point and then starts the next leg with the two ends swapped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cloud : MonoBehaviour
{
    public Vector3 startPos;
    public Vector3 nextPosition;
    Vector3 tempPos;
    // Start is called before the first frame update
    void Start()
    {
       
    }


    private void OnEnable()
    {
        // Integer Random.Range excludes its upper bound, so this is 0 or 1.
        int randomValue = Random.Range(0, 2);
        if (randomValue == 0)
        {
            StartCoroutine(UpDown(startPos, nextPosition));
        }
        else
        {
            StartCoroutine(UpDown(nextPosition, startPos));
        }
    }

    public IEnumerator UpDown(Vector3 start, Vector3 end)
    {
        float speed = Random.Range(0.15f, 0.21f);
        float t = 0.0f;
        transform.localPosition = start;

        while (!V3Equal(transform.localPosition, end))
        {
            // The step factor is 0.05 at t = 0 and 0.55 at t = 0.5, so t keeps growing and Lerp
            // eventually lands on end.
            t += (-Mathf.Abs(0.5f - t) + 0.5f + 0.05f) * Time.unscaledDeltaTime * speed;
            transform.localPosition = Vector3.Lerp(transform.localPosition, end, t);
            yield return 0;
        }
      
        tempPos = start;
        start = end;
        end = tempPos;
        StartCoroutine(UpDown(start, end));
    }

    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.001f;
    }


}
