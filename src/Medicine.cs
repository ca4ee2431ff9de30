/*
 * Once scaleLotion is set, spreads a lotion mark by growing its y scale 0.05 per frame while
 * moving down. It then returns control to the root XrayTool with changeTool set.
 */
using UnityEngine;

public class Medicine : MonoBehaviour
{
    public GameObject lotionMark;
    public bool scaleLotion;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (scaleLotion)
        {

            float scale = lotionMark.transform.localScale.y;
            scale += 0.05f;

            // Starting from 0 this takes about 40 frames and stops just under 2. Child 0's local
            // pose is then reset.
            if (scale < 2)
            {
                lotionMark.transform.localScale = new Vector3(lotionMark.transform.localScale.x, scale, 1);
                transform.Translate(Vector3.down * 2 * Time.deltaTime);
            }
            else
            {
                scaleLotion = false;
                transform.GetChild(0).transform.localPosition = Vector3.zero;
                transform.GetChild(0).transform.localRotation = Quaternion.identity;
                transform.root.GetComponent<XrayTool>().selectedObject = this.gameObject;
                transform.root.GetComponent<XrayTool>().startLerp = true;
                transform.root.GetComponent<XrayTool>().changeTool = true;
                transform.root.GetComponent<XrayTool>().toolSelected = false;
            }
        }
    }
}
