/*
 * Moves a virus sprite across the area on a random straight path, flipping between two move
 * sprites every 0.3 s, and destroys it on arrival. VirusDie stops it in place, shows the die
 * sprite and a child effect, and shakes it for 0.5 s. It then hides the virus and destroys it 1 s
 * later. Speed comes from InjectionVirus.instance.speedOfVirus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VirusMovement : MonoBehaviour
{
    public Sprite[] moveSprite;
    public Sprite dieSprite;
    private SpriteRenderer thisRenderer;
    
    private BoxCollider2D thisCollider;
    private float changeSpriteSpeed = 0.3f;
    private float minValue = 2.4f;
    public float speed = 3;
    private float counter;
    private Vector3 destination;
    public int randValue;
    /// <summary>
    /// Holds the most recent sprite-flip coroutine, so VirusDie stops the one that is actually
    /// running.
    /// </summary>
    private IEnumerator move;
    public bool isDie;
    private bool dieEffect;

    private void Awake()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        
    }

    private void OnEnable()
    {
        thisRenderer.sprite = moveSprite[0];
        // Random.Range with ints excludes the upper bound, so randValue is 1 to 4 and the default
        // case is not reached from here.
        thisCollider = GetComponent<BoxCollider2D>();
        randValue = Random.Range(1, 5);
        SelectDestination(randValue);
        move = Movement(changeSpriteSpeed);
        StartCoroutine(move);
    }
   
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (dieEffect)
        {
            counter += Time.deltaTime;
            // Scale oscillates between 1.0 and 1.1 while the death effect plays, keeping the
            // mirroring set at spawn.
            float shake = ((Mathf.Sin(counter * 7.0f) + 1.0f) / 2.0f * 0.1f + 1.0f);
            transform.localScale = new Vector3(shake * Mathf.Sign(transform.localScale.x), shake * Mathf.Sign(transform.localScale.y), 1.0f);


        }

        if (!isDie)
        {
            // MoveTowards lands exactly on destination, so the equality test ends the path and
            // destroys the object.
            transform.position = Vector3.MoveTowards(transform.position, destination, InjectionVirus.instance.speedOfVirus * Time.deltaTime);
            float angle = CalculateAngle(destination);
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, angle));

            if (transform.position == destination)
            {
                Destroy(this.gameObject);
            }
        }
        

    }

    private IEnumerator Movement(float waitSec)
    {
       
        // Each run shows sprite 1 and then sprite 0 over 0.6 s, then starts a fresh copy of itself
        // and stores it in move.
        yield return new WaitForSeconds(waitSec);
        thisRenderer.sprite = moveSprite[1];
        yield return new WaitForSeconds(waitSec);
        thisRenderer.sprite = moveSprite[0];
        move = Movement(changeSpriteSpeed);
        StartCoroutine(move);
    }


    private void SelectDestination(int value)
    {
        // minValue 2.4 is the distance to each edge. Cases 1 and 2 go from the left edge to the
        // right, crossing from the lower half to the upper or the upper to the lower. Cases 3 and
        // 4 go from the bottom edge to the top, crossing from one side to the other. The default
        // goes from top centre to bottom centre. Case 3 also mirrors y.
        switch (value)
        {
            case 1:
                transform.position = new Vector3(-minValue, Random.Range(-minValue, 0), 0);
                destination = new Vector3(minValue, Random.Range(0, minValue), 0);
                transform.localScale = new Vector3(-1, 1, 1);
                break;
            case 2:
                transform.position = new Vector3(-minValue, Random.Range(0, minValue), 0);
                destination = new Vector3(minValue, Random.Range(-minValue, 0), 0);
                transform.localScale = new Vector3(-1, 1, 1);
                break;
            case 3:
                transform.position = new Vector3(Random.Range(0, minValue), -minValue, 0);
                destination = new Vector3(Random.Range(-minValue, 0), minValue, 0);
                transform.localScale = new Vector3(-1, -1, 1);
                break;
            case 4:
                transform.position = new Vector3(Random.Range(-minValue, 0), -minValue, 0);
                destination = new Vector3(Random.Range(0, minValue), minValue, 0);
                transform.localScale = new Vector3(-1, 1, 1);
                break;
            default:
                transform.position = new Vector3(0, minValue, 0);
                destination = new Vector3(0, -minValue, 0);
                transform.localScale = new Vector3(-1, 1, 1);
                break;
        }        
    }

    public void VirusDie()
    {
        isDie = true;
        dieEffect = true;
        StopCoroutine(move);
        thisRenderer.sprite = dieSprite;
        thisCollider.enabled = false;
        // The child effect is drawn at sorting order 1, and after 0.5 s DisableDieEffect ends the
        // shake.
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).GetComponent<ParticleEmitter>().GetComponent<Renderer>().sortingOrder = 1;
        Invoke("DisableDieEffect", 0.5f);
    }

    /// <summary>
    /// While the virus is rotated only about z, transform.forward has zero x and y. The result is
    /// then the angle of destination minus position: from (-2.4, -1) toward (2.4, 1) that is
    /// atan2(2, 4.8), about 22.6 degrees.
    /// </summary>
    private float CalculateAngle(Vector3 nextPos)
    {
        Vector3 next = transform.position - nextPos;

        Vector3 forward = transform.forward;

        float angle = GetAngleOfLineBetweenTwoPoints(next, forward);
        return angle;
    }

    private float GetAngleOfLineBetweenTwoPoints(Vector3 p1, Vector3 p2)
    {
        float xDiff = p2.x - p1.x;
        float yDiff = p2.y - p1.y;
        return Mathf.Atan2(yDiff, xDiff) * (180 / Mathf.PI);
    }

    private void DisableDieEffect()
    {
        dieEffect = false;
        thisRenderer.enabled = false;
        Destroy(this.gameObject, 1);
    }
}
