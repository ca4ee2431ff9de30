/*
 * Moves a hint hand from startPosition to targetPosition over and over, and hides the hand on the
 * first mouse press.
 */
using UnityEngine;

public class LerpHand : MonoBehaviour
{
    public bool startLerp;
    public bool isUI;
    public Vector3 startPosition;
    public Vector3 targetPosition;
    float speed = 2f;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnEnable()
    {
        transform.position = startPosition;
        startLerp = true;
        speed = 2f;
    }

    // Update is called once per frame
    void Update()
    {
        if (startLerp)
        {
            if (!isUI)
            {
                // Moves at 2 units per second; at a distance under about 0.03 it jumps back to the
                // start, so the motion loops.
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, speed * Time.deltaTime);
                if (V3Equal(transform.position, targetPosition))
                {
                    transform.position = startPosition;
                }
            }

        }

        // Any press deactivates the hand; OnEnable restarts it from the start.
        if (Input.GetMouseButtonDown(0))
        {
            startLerp = false;
            gameObject.SetActive(false);
        }
    }

    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.001f;
    }


}
