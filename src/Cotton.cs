/*
 * Bounces this object between two local positions and reveals spirit sprites as it goes. After the
 * seventh arrival it hands itself back to the root XrayTool. OnEnable resets the leg count to -1,
 * so UpDown should be started after the object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cotton : MonoBehaviour
{
    public GameObject spirit;
    public Sprite[] spiritSprite;
    public Vector3 startPos;
    public Vector3 nextPosition;
    public bool move;
    private Vector3 tempPos;
    private int counter;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    private void OnEnable()
    {
        counter = -1;
        move = false;
        transform.root.GetComponent<XrayTool>().startLerp = false;
    }
    // Update is called once per frame
    void Update()
    {
    }

    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.001;
    }


    public IEnumerator UpDown(Vector3 start, Vector3 end)
    {
        float t = 0;
        transform.localPosition = start;
        while (!V3Equal(transform.localPosition, end))
        {
            
            // The step peaks at t = 0.5, where it is 0.55 × 6 × dt, and is smallest near t = 0.
            // Once t reaches 1, Lerp returns end exactly and the loop ends. Unscaled time keeps
            // the motion going when timeScale is 0.
            t += (-Mathf.Abs(.5f - t) + .5f + .05f) * Time.unscaledDeltaTime *6;
            transform.localPosition = Vector3.Lerp(transform.localPosition, end, t);

            yield return 0;
        }
        tempPos = start;
        start = end;
        end = tempPos;
        counter++;
        if(counter > 5)
        {
            StopAllCoroutines();
            transform.root.GetComponent<XrayTool>().selectedObject = this.gameObject;
            transform.root.GetComponent<XrayTool>().startLerp = true;
            transform.root.GetComponent<XrayTool>().changeTool = true;
            transform.root.GetComponent<XrayTool>().toolSelected = false;
        }
        else
        {
            spirit.GetComponent<SpriteRenderer>().enabled = true;
            // Legs 0–1 show sprite 0, legs 2–3 show sprite 1 and legs 4–5 show sprite 2, so
            // spiritSprite needs at least three entries.
            spirit.GetComponent<SpriteRenderer>().sprite = spiritSprite[counter/2];
            StartCoroutine(UpDown(start, end));
        }
        

    }
}
