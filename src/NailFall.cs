/*
 * Animates its object each time it is enabled: it hops up by 0.1 to 0.3 units and tilts by up to
 * 15 degrees either way, then falls a fixed distance per frame until it passes
 * MaximumLowerPosition and destroys itself.
 */
using UnityEngine;

public class NailFall : MonoBehaviour
{
    bool freefall;
    float xMovement;
    float yMovement;
    float zAngle;
    Vector3 NextPos;
    Quaternion NextAngle;
    public float MaximumLowerPosition = -5.5f;
    public float moveSpeed = 0.1f;
    float Speed = 60f;


    void OnEnable()
    {
        freefall = false;
        addAnimEffect();

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < MaximumLowerPosition)
        {
            Destroy(gameObject);
        }
        else if (freefall)
        {
            float Ypos = transform.position.y - moveSpeed;
            transform.position = new Vector3(transform.position.x, Ypos, transform.position.z);
        }
        else if (!freefall)
        {
            // With Time.deltaTime * 40 the Slerp covers most of the gap each frame; free fall
            // begins once Vector3 equality, which allows a tiny tolerance, reports arrival.
            transform.position = Vector3.Slerp(transform.position, NextPos, Time.deltaTime * 40f);
            if (transform.position == NextPos)
            {
                freefall = true;
            }
        }
        transform.localRotation = Quaternion.Slerp(transform.localRotation, NextAngle, Time.deltaTime * Speed);
    }
    void addAnimEffect()
    {
        freefall = false;
        // x stays unchanged, so the object hops straight up before falling.
        xMovement = transform.position.x;
        yMovement = transform.position.y + Random.Range(0.1f, 0.3f);
        NextPos = new Vector3(xMovement, yMovement, transform.position.z);
        zAngle = transform.eulerAngles.z + Random.Range(-15f, 15f);
        NextAngle = Quaternion.Euler(new Vector3(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, zAngle));
    }
}
