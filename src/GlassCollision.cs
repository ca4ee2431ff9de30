using UnityEngine;

public class GlassCollision : MonoBehaviour
{

    public GameObject joyStick;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The skin reports contact with the joystick's target; the lens reveals the first child of
        // the object it touches.
        if(gameObject.name == "skin texture" && other.gameObject == joyStick.GetComponent<VirtualJoystick>().target )
        {
            joyStick.GetComponent<VirtualJoystick>().collisionDetected = true;
        }
        if(other.gameObject.name == "sfs" && gameObject.name == "magnifying lens")
        {
            other.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
