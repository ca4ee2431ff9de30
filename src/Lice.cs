/*
 * Lets the tool pick up one louse at a time, carry it above the tray, and later either release it
 * back to its spot or deactivate it.
 */
using UnityEngine;

public class Lice : MonoBehaviour
{
    Vector3 initialPosition;
    Transform originalParent;
    public Material defaultShader;
    public Material maskShader;

    void Awake()
    {

    }

    void OnEnable()
    {
        // The spot and parent are recorded on each enable, before any pickup can reparent the
        // louse.
        initialPosition = transform.localPosition;
        originalParent = transform.parent.transform;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // isCaptured keeps the tool to one louse at a time.
        if (!MoveTool.instance.isCaptured && MoveTool.instance.toolSelected)
        {
            MoveTool.instance.selectedObject.GetComponent<SpriteRenderer>().sprite = MoveTool.instance.forcep[0];
            transform.parent = MoveTool.instance.selectedObject.transform;
            // Fixed offset that places the louse at the tip of the forceps sprite.
            transform.localPosition = new Vector3(0.046f, 2.575f, 0);
            MoveTool.instance.isCaptured = true;
            GetComponent<GermAnimation>().StopMovement();

            MoveTool.instance.tray.SetActive(true);
            MoveTool.instance.tray.GetComponent<Animation>().Play("ShowTray");
            // Layer 0 keeps the held louse from triggering again; ReleaseLice and DisableIt restore
            // layer 10.
            gameObject.layer = 0;
        }

    }
    public void ReleaseLice()
    {
        // Restores the recorded parent and spot, frees the tool, and restarts the louse's
        // movement.
        transform.parent = originalParent;
        transform.localPosition = initialPosition;
        MoveTool.instance.isCaptured = false;
        gameObject.layer = 10;
        StartCoroutine(GetComponent<GermAnimation>().Movement(0.1f));
    }

    /// <summary>
    /// Returns the louse to its spot and deactivates it, so the next enable records the same parent
    /// and spot again.
    /// </summary>
    public void DisableIt()
    {
        transform.parent = originalParent;
        transform.localPosition = initialPosition;
        gameObject.SetActive(false);
        gameObject.layer = 10;
    }
}
