/*
 * Drives a knife that cuts a vertical wound mark after a click and can widen four horizontal marks
 * one at a time. Each cut then returns control to the root XrayTool. Both cuts grow a scale by
 * 0.01 per frame and move the knife while the mark grows, so their speed depends on frame rate.
 */
using UnityEngine;

public class Knife : MonoBehaviour
{
    public GameObject woundMark;
    public bool scaleY;
    public bool scaleX;
    public float scaleValue;
    public int counter;
    public bool startScale;

    private void OnEnable()
    {
        // counter selects which child of woundMark the horizontal cut grows. It goes back to the
        // first child on every enable.
        counter = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (startScale)
            { 
                scaleY = true;
                GetComponent<BoxCollider2D>().enabled = false; 
            }
        }

        if (scaleY)
        {

            float scale = woundMark.transform.localScale.y;
            scale += 0.01f;

            // The step that would reach scaleValue is never applied, so the mark stops just below
            // it. For example, from 0 with scaleValue 1 the cut lasts about 100 frames.
            if (scale < scaleValue)
            {
                woundMark.transform.localScale = new Vector3(woundMark.transform.localScale.x, scale, 1);
                transform.Translate(Vector3.down * 2 * Time.deltaTime);
            }
            else
            {
                scaleY = false;
                startScale = false;
                transform.root.GetComponent<XrayTool>().selectedObject = this.gameObject;
                transform.root.GetComponent<XrayTool>().startLerp = true;
                transform.root.GetComponent<XrayTool>().toolSelected = false;
                transform.root.GetComponent<XrayTool>().changeTool = true;
            }
        }

        if (scaleX)
        {
            float scale = woundMark.transform.GetChild(counter).localScale.x;
            scale += 0.01f;

            if (scale < scaleValue)
            {
                woundMark.transform.GetChild(counter).localScale = new Vector3(scale, woundMark.transform.GetChild(counter).localScale.y, 1);
                transform.Translate(Vector3.right * 1 * Time.deltaTime);
            }
            else
            {
                counter++;
                scaleX = false;
                transform.root.GetComponent<XrayTool>().selectedObject = this.gameObject;
                transform.root.GetComponent<XrayTool>().startLerp = true;
                transform.root.GetComponent<XrayTool>().toolSelected = false;
                
                // After the fourth horizontal mark, counterForVirus is set to 10 and the root
                // object is deactivated. Before that, the pointing hand is repositioned with
                // argument 8.
                if(counter> 3)
                {
                    transform.root.GetComponent<XrayTool>().changeTool = true;
                    DrawingController.instance.counterForVirus = 10;
                    transform.root.gameObject.SetActive(false);
                }
                else
                {
                    StartCoroutine(transform.root.GetComponent<XrayTool>().SetPositionForPointingHand(8));
                }
            }
        }
    }


}
