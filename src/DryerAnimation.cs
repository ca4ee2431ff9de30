/*
 * Marks one spot as treated when the dryer or hair brush touches it. Entering the dryer's trigger
 * shows the renderer and loops two sprites; leaving stops the loop and hides it. The first counted
 * contact raises DrawingController.instance.counterForDryer, guarded by isSelected, which OnEnable
 * resets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DryerAnimation : MonoBehaviour
{

    SpriteRenderer thisRenderer;
    public Sprite[] dryerSprite;
    public bool isSelected;
    int counter;
    float timeInterVal = 0.1f;


    void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        thisRenderer.enabled = false;
       
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        isSelected = false;
    }


    // Update is called once per frame
    void Update()
    {

    }



    /// <summary>
    /// Shows sprite 0, then sprite 1 half the wait later, then restarts itself; only
    /// StopAllCoroutines on exit ends the chain.
    /// </summary>
    IEnumerator DryAnimation(float waitSec)
    {
        yield return new WaitForSeconds(waitSec);
        thisRenderer.sprite = dryerSprite[0];
        yield return new WaitForSeconds(waitSec / 2.0f);
        thisRenderer.sprite = dryerSprite[1];
        StartCoroutine(DryAnimation(timeInterVal));
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "dryer Child" )
        {
            thisRenderer.enabled = true;
            StartCoroutine(DryAnimation(timeInterVal));
            if (!isSelected)
            {
                DrawingController.instance.counterForDryer++;
                
            }
            isSelected = true;
        }
        if (other.gameObject.name == "Hair brush child" )
        {
            // Brush contact sets isSelected even when the tool is not the comb, so a later dryer
            // pass no longer adds to the counter.
            if (!isSelected && DrawingController.instance.currentSelectedTool == DrawingController.Tool.Comb)
            {
                DrawingController.instance.counterForDryer++;
               thisRenderer.enabled = false;
            }

            // counter counts brush contacts and is not reset on enable, so hair is spawned only on
            // the first one.
            if (counter < 1)
            {
                Instantiate(DrawingController.instance.hairFall, transform.position, Quaternion.identity);
            }
            isSelected = true;
            counter++;
        }

    }

 

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "dryer Child")
        {
            StopAllCoroutines();
            thisRenderer.enabled = false;
        }
    }
}
