/*
 * Loops two sprites on a UI Image: each cycle shows frontViewSprite[1] for 0.2 s, then
 * frontViewSprite[0] for 0.2 s the first time and timeInterVal afterwards, and restarts itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FaceAnimation : MonoBehaviour
{
   
  
    Image thisImage;
    public Sprite[] frontViewSprite;
    public float timeInterVal = 3.0f;


    // Start is called before the first frame update
    void Start()
    {
       
    }

    void Awake()
    {
        thisImage = GetComponent<Image>();
    }



    void OnEnable()
    {
        StartCoroutine(PlayAnimationFrontView(0.2f));
    }
    
    // Update is called once per frame
    void Update()
    {


    }


    IEnumerator PlayAnimationFrontView(float waitSec)
    {
        // frontViewSprite needs at least two entries.
        thisImage.sprite = frontViewSprite[1];
        yield return new WaitForSeconds(0.2f);
        thisImage.sprite = frontViewSprite[0];
        yield return new WaitForSeconds(waitSec);
        StartCoroutine(PlayAnimationFrontView(timeInterVal));
    }
}
