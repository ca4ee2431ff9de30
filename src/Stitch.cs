/*
 * Plays one stitching pass of a needle. PlayAnimation jumps the needle up and right, slides it
 * down-left and then up-left, reveals the next stitch under stitch, and hands the needle back to
 * the root XrayTool. After four stitches it sets changeTool; otherwise it repositions the pointing
 * hand with argument 6. OnEnable restarts the stitch count, hides spirit and shows the straight
 * wound mark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stitch : MonoBehaviour
{
    private BoxCollider2D thisCollider;
    public GameObject stitch;
    public GameObject spirit;
    public GameObject woundMarkStraight;
    private int counter;

    private void Awake()
    {
        thisCollider = GetComponent<BoxCollider2D>();
    }

    private void OnEnable()
    {
        counter = 0;
        spirit.GetComponent<SpriteRenderer>().enabled = false;
        woundMarkStraight.GetComponent<SpriteRenderer>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public IEnumerator PlayAnimation()
    {
        Vector3 pos = transform.position;
        pos.x += 1;
        pos.y += 1;
        transform.position = pos;
        // The collider is switched off before the needle moves, and this method does not switch it
        // back on.
        thisCollider.enabled = false;
        float time = 0.0f;
     
        // Each phase lasts about 0.5 s, since time grows by 2 × dt. The needle moves a fixed 0.025
        // in x and 0.015 in y per frame, so the distance covered depends on frame rate, and z is
        // forced to 0.
        while (time < 1.0f)
        {
            float x = transform.position.x;
            x -= 0.025f;
            float y = transform.position.y;
            y -= 0.015f;
            transform.position = new Vector3(x,y,0);
            time += Time.deltaTime * 2;
            yield return 0;
        }

        time = 0.0f;

        while (time < 1.0f)
        {
            float x = transform.position.x;
            x -= 0.025f;
            float y = transform.position.y;
            y += 0.015f;
            transform.position = new Vector3(x, y, 0);
            time += Time.deltaTime*2;
            yield return 0;
        }

        transform.root.GetComponent<XrayTool>().selectedObject = this.gameObject;
        transform.root.GetComponent<XrayTool>().startLerp = true;
        transform.root.GetComponent<XrayTool>().toolSelected = false;
        GetComponent<SpriteRenderer>().sprite = transform.root.GetComponent<XrayTool>().needle[0];
        stitch.transform.GetChild(counter).GetComponent<SpriteRenderer>().enabled = true;
        counter++;
        if (counter > 3)
        {
            transform.root.GetComponent<XrayTool>().selectedObject = this.gameObject;
            transform.root.GetComponent<XrayTool>().startLerp = true;
            transform.root.GetComponent<XrayTool>().changeTool = true;
            transform.root.GetComponent<XrayTool>().toolSelected = false;
        }
        else
        {
           StartCoroutine(transform.root.GetComponent<XrayTool>().SetPositionForPointingHand(6));
        }
        yield return null;
    }
}
