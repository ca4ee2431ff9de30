/*
 * Animates its object on Start: it picks a random point up to 2 units sideways and 0.5 to 1 unit
 * up plus a random tilt, slides there, then falls until it passes MaximumLowerPosition and
 * destroys itself. Rotation eases toward the tilt throughout.
 */
using UnityEngine;

public class HairFall : MonoBehaviour
{
    bool freefall;
    float xMovement; 
    float yMovement; 
    float zAngle;
    Vector3 NextPos;
    Quaternion NextAngle;
    public float MaximumLowerPosition = -5.5f;
    public float moveSpeed = 0.1f;
    float Speed = 30f;

    // Start is called before the first frame update
    void Start()
    {
        freefall = false;
        addAnimEffect();
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.y < MaximumLowerPosition)
        {
            Destroy(gameObject);
        }else if (freefall)
        {
            // moveSpeed is applied per frame, not per second.
            float Ypos = transform.position.y - moveSpeed;
            transform.position = new Vector3(transform.position.x, Ypos, transform.position.z);
        }else if (!freefall)
        {
            // Time.deltaTime * 60 is close to 1 at 60 fps, so Slerp lands almost at once; free
            // fall starts when Vector3 equality, which allows a tiny tolerance, reports arrival.
            transform.position = Vector3.Slerp(transform.position, NextPos, Time.deltaTime * 60f);
            if (transform.position == NextPos)
            {
                freefall = true;
            }
        }
        transform.localRotation = Quaternion.Slerp(transform.localRotation, NextAngle, Time.deltaTime* Speed);
    }
    void addAnimEffect()
    {
        freefall = false;
        xMovement = transform.position.x + Random.Range(-2f, 2f);
        yMovement = transform.position.y + Random.Range(0.5f, 1.0f);
        NextPos = new Vector3(xMovement, yMovement, transform.position.z);
        zAngle = transform.eulerAngles.z + Random.Range(-15f, 15f);
        NextAngle = Quaternion.Euler(new Vector3(transform.localRotation.x, transform.localRotation.y, zAngle));
    }
}
