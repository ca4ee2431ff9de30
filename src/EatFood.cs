/*
 * Lets the character eat a selected food item once the item's position lies inside this collider,
 * then starts the food's shrink and the head's eating animation.
 */
using UnityEngine;

public class EatFood : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "food" && other.transform.parent.parent.GetComponent<SelectionController>().foodSelected && GetComponent<Collider2D>().OverlapPoint(other.transform.position))
        {
            // Clearing foodSelected stops this trigger from firing again for the same item while
            // the overlap lasts.
            other.transform.parent.parent.GetComponent<SelectionController>().foodSelected = false;
            other.transform.parent.GetComponent<PlayEatingAnimation>().startScaling = true;
            other.transform.parent.parent.GetComponent<SelectionController>().startLerp = false;
            UIController.instance.characterParent.transform.GetChild(0).GetChild(1).GetComponent<HeadAnimation>().Eat();

            // At a food count of 4, child 3 of the MainGamePlay canvas is hidden.
            if (UIController.instance.gameController.GetComponent<DrawingController>().counterForFood == 4)
            {                
                UIController.instance.dCanvas["MainGamePlay"].transform.GetChild(3).gameObject.SetActive(false);
            }
        }
    }
}
