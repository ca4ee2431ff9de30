/*
 * Makes a germ that moves until the selected tool touches it, then removes it. On level 7, the
 * tool drops onto the germ and DisableIt runs after a delay. On level 8, the germ fades out and
 * then disables. Awake caches components and the starting spot, and OnEnable restores them, so the
 * germ can be enabled again for another round.
 */
using UnityEngine;

public class Germ : MonoBehaviour
{
    Vector3 initialPosition;
    public Material defaultShader;
    public Material maskShader;
    SpriteRenderer thisRenderer;
    BoxCollider2D thisCollider;
    bool changeAlphaValue;

    void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        thisCollider = GetComponent<BoxCollider2D>();
        // Cached once, so every re-enable returns to the same local spot.
        initialPosition = transform.localPosition;
    }

    void OnEnable()
    {
        thisCollider.enabled = true;
        thisRenderer.enabled = true;
        Color tmp = thisRenderer.color;
        tmp.a = 1;
        thisRenderer.color = tmp;
        transform.localPosition = initialPosition;
        // Restarts the GermAnimation movement on each enable.
        StartCoroutine(gameObject.GetComponent<GermAnimation>().Movement(0.1f));
        if(transform.childCount > 0)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (changeAlphaValue)
        {
            Color tmp = thisRenderer.color;
            // Fades at half an alpha unit per second, so a full fade from 1 takes about 2 seconds.
            tmp.a -= Time.deltaTime / 2;
            thisRenderer.color = tmp;
            // Disabling happens only after alpha drops below zero, and the flag is cleared first
            // so this runs once.
            if (tmp.a < 0)
            {
                changeAlphaValue = false;
                DisableIt();
                MoveTool.instance.selectedObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (MoveTool.instance.toolSelected)
        {
            if(LevelManager.instance.currentLevelNumber == 7)
            {
                Vector3 positionToSet = new Vector3(transform.position.x + 0.35f, transform.position.y + 0.5f, transform.position.z);
                MoveTool.instance.selectedObject.transform.position = positionToSet;
                MoveTool.instance.selectedObject.GetComponent<Animator>().SetBool("drop",true);
                MoveTool.instance.toolSelected = false;              
                // Runs DisableIt after 1.3 seconds, giving the drop animation time to play.
                Invoke("DisableIt", 1.3f);
            }

            if (LevelManager.instance.currentLevelNumber == 8)
            {
                changeAlphaValue = true;
                MoveTool.instance.toolSelected = false;
                // Turning child 0 off and on again re-runs its enable logic; it is then drawn at
                // sorting order 10.
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(0).gameObject.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 10;
            }
        }
    }
    
    

    /// <summary>
    /// Hides the germ without deactivating it, sends the tool back through MoveTool.startLerp, and
    /// adds one to counterForLice.
    /// </summary>
    void DisableIt()
    {
        thisCollider.enabled = false;
        thisRenderer.enabled = false;
        MoveTool.instance.startLerp = true;
        DrawingController.instance.counterForLice++;
        if(LevelManager.instance.currentLevelNumber == 7)
        {
            MoveTool.instance.selectedObject.GetComponent<Animator>().SetBool("drop", false);
        }       
    }
}
