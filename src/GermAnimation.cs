/*
 * Swaps between two sprites every 0.1 s, each cycle starting the next as a new coroutine;
 * StopMovement halts the loop and leaves the current sprite showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GermAnimation : MonoBehaviour
{

    public Sprite[] moveSprite;
  
    SpriteRenderer thisRenderer;
    float changeSpriteSpeed = 0.1f;

    void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        // Started in Awake, so after the object is deactivated and reactivated the loop does not
        // restart.
        StartCoroutine(Movement (changeSpriteSpeed));
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

   

    // Update is called once per frame
    void Update()
    {

    }
    public IEnumerator Movement(float waitSec)
    {

        yield return new WaitForSeconds(waitSec);

        thisRenderer.sprite = moveSprite[1];
        yield return new WaitForSeconds(waitSec);
        thisRenderer.sprite = moveSprite[0];
        StartCoroutine(Movement(changeSpriteSpeed));



    }
    public void StopMovement()
    {
        StopAllCoroutines();
    }
}
