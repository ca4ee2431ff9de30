/*
 * Shrinks a food item in two stages once startScaling is set, each taking about 0.7 s from scale
 * 1. First its first child shrinks by 1.4 scale per second while gliding toward
 * UIController.instance.mouth; when that scale drops below zero, the item itself shrinks at the
 * same rate. At zero it adds one to DrawingController.counterForFood and asks the parent
 * SelectionController to shift plates by index.
 */
using UnityEngine;

public class PlayEatingAnimation : MonoBehaviour
{

    public bool startScaling;
    public bool startLerp;
    bool scalethis;
    public Transform child;
    public int index;
    public Vector3 childInitialPos;
  

    // Start is called before the first frame update
    void Start()
    {
        child = transform.GetChild(0).transform;
        childInitialPos = child.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked first, so once the child is gone the item's own stage takes over even though
        // startScaling is still true.
        if (scalethis)
        {
            float scaleValue = transform.localScale.x;
            scaleValue -= 1.4f * Time.deltaTime;

            transform.localScale = new Vector3(scaleValue, scaleValue, 1.0f);
            if (scaleValue < 0.0f)
            {
                scalethis = false;
                transform.localScale = new Vector3(0f, 0f, 1.0f);
                UIController.instance.gameController.GetComponent<DrawingController>().counterForFood++;
                transform.parent.GetComponent<SelectionController>().ShiftPlate(index);

                startScaling = false;
            }
        }
        else if (startScaling)
        {

            float scaleValue = child.localScale.x;
            scaleValue -= 1.4f * Time.deltaTime;
            child.localScale = new Vector3(scaleValue, scaleValue, 1.0f);
            if (scaleValue < 0.0f)
            {
                child.localScale = new Vector3(0f, 0f, 1.0f);
                scalethis = true;
            }

           transform.GetChild(0).position = Vector3.Lerp(transform.GetChild(0).position, UIController.instance.mouth.transform.position, 2f*Time.deltaTime);
        }
    }
}
