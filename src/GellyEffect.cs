using UnityEngine;

public class GellyEffect : MonoBehaviour
{
    float yvalue;
    /// <summary>
    /// The first Update overwrites this value.
    /// </summary>
    float xvalue=13f;
    float counterforAnimation;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        counterforAnimation += Time.deltaTime/1.5f;
        // Sin is mapped to 0..1 and then to 1.0..1.1. Using cos for y puts the axes a quarter
        // cycle apart. The phase rate is 5 / 1.5 ≈ 3.33 rad/s, a period of about 1.9 s.
        xvalue = (float)(((Mathf.Sin(counterforAnimation * 5f) + 1f) / 2.0) * 0.1 + 1.0);
        yvalue = (float)(((Mathf.Cos(counterforAnimation * 5f) + 1f) / 2.0) * 0.1 + 1.0);
        transform.localScale = new Vector3(xvalue,yvalue, 1f);
    }
}
