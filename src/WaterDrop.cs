/*
 * Fades the sprite in when the shower child enters its trigger and out when the dryer child does,
 * changing alpha by 0.01 per frame. Each trigger sets one flag and clears the other, so the most
 * recent contact decides the direction.
 */
using UnityEngine;

public class WaterDrop : MonoBehaviour
{

    SpriteRenderer thisRenderer;

    public bool fadeOut;
    public bool fadeIn;
    public GameObject cutMark;

    void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();

    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {


        if (fadeOut)
        {
            Color tempColor = thisRenderer.color;
            tempColor.a -= 0.01f;
            if (tempColor.a > 0.0f)
            {
                thisRenderer.color = tempColor;
            }
            else
            {
                fadeOut = false;
            }

        }

        if (fadeIn)
        {

            Color tempColor = thisRenderer.color;
            tempColor.a += 0.01f;
            // Fade-in stops below 0.9 alpha and fade-out just above 0, because the step that would
            // cross either limit is not applied.
            if (tempColor.a < 0.9f)
            {
                thisRenderer.color = tempColor;
            }
            else
            {
                fadeIn = false;
            }

        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.name == "shower Child")
        {
            fadeIn = true;
            fadeOut = false;

        }
        if (other.gameObject.name == "dryer Child")
        {
            fadeOut = true;
            fadeIn = false;


        }
    }



}
