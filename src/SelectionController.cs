using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the food screen: the player picks a food (tag "food") from its plate and drags it;
/// let go uneaten, it glides back to its plate. Each plate carries PlayEatingAnimation, and an
/// eaten plate is taken out of the row so the plates after it move along.
/// </summary>
public class SelectionController : MonoBehaviour
{
    public bool foodSelected;
    public bool startLerp;

    Transform selectedFood;
    List<Vector3> platePositions = new List<Vector3>();
    List<PlayEatingAnimation> plates = new List<PlayEatingAnimation>();

    void Start()
    {
        foreach (Transform plate in transform)
        {
            platePositions.Add(plate.position);
            plates.Add(plate.GetComponent<PlayEatingAnimation>());
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !foodSelected && !UIController.instance.isSkipButtonClicked)
        {
            RaycastHit2D[] hits = Physics2D.GetRayIntersectionAll(Camera.main.ScreenPointToRay(Input.mousePosition));
            for (int i = 0; i < hits.Length; i++)
            {
                Transform food = hits[i].collider.transform;
                if (food.tag == "food" && food.parent.parent == transform && !food.parent.GetComponent<PlayEatingAnimation>().startScaling)
                {
                    selectedFood = food;
                    foodSelected = true;
                    startLerp = false;
                    break;
                }
            }
        }

        if (Input.GetMouseButton(0) && foodSelected)
        {
            Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchPosition.z = selectedFood.position.z;
            selectedFood.position = touchPosition;
        }

        // Let go before reaching the mouth, the food glides back to where it sat on its plate.
        if (Input.GetMouseButtonUp(0) && foodSelected)
        {
            foodSelected = false;
            startLerp = true;
        }

        if (startLerp && selectedFood)
        {
            Vector3 home = selectedFood.parent.GetComponent<PlayEatingAnimation>().childInitialPos;
            selectedFood.position = Vector3.Lerp(selectedFood.position, home, 5 * Time.deltaTime);
            if (Vector3.SqrMagnitude(selectedFood.position - home) < 0.001f)
            {
                selectedFood.position = home;
                startLerp = false;
                selectedFood = null;
            }
        }

        // Plates that were moved along glide to their new place in the row.
        for (int i = 0; i < plates.Count; i++)
        {
            if (plates[i].startLerp)
            {
                // The food's place on the plate moves with the plate, also while the food is held.
                Vector3 step = Vector3.Lerp(plates[i].transform.position, platePositions[i], 5 * Time.deltaTime) - plates[i].transform.position;
                plates[i].transform.position += step;
                plates[i].childInitialPos += step;
                if (Vector3.SqrMagnitude(plates[i].transform.position - platePositions[i]) < 0.001f)
                {
                    plates[i].childInitialPos += platePositions[i] - plates[i].transform.position;
                    plates[i].transform.position = platePositions[i];
                    plates[i].startLerp = false;
                }
            }
        }
    }

    /// <summary>
    /// Called by the plate with this index once its food is eaten and the plate has shrunk away.
    /// </summary>
    public void ShiftPlate(int index)
    {
        for (int i = 0; i < plates.Count; i++)
        {
            if (plates[i].index == index)
            {
                plates.RemoveAt(i);
                for (int j = i; j < plates.Count; j++)
                {
                    plates[j].startLerp = true;
                }
                break;
            }
        }
    }
}
