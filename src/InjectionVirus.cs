/*
 * Spawns virus prefabs from UIController.virus in turn on a repeating coroutine for as long as the
 * health bar isn't full, raising speedOfVirus as more viruses are counted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InjectionVirus : MonoBehaviour
{
    public  static InjectionVirus instance;
    int value;    
    float timer;
    public float speedOfVirus;
    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        timer = 2;
        speedOfVirus = 3;
        StartCoroutine(GenerateVirus(timer));
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    IEnumerator GenerateVirus(float waitSec)
    {
        // value cycles 0–4, so virus needs at least five entries; randValue receives 1–5.
        GameObject virusObj = Instantiate(UIController.instance.virus[value]);
        virusObj.GetComponent<VirusMovement>().randValue = value+1;
        value++;

        if (value > 4)
        {
            value = 0;
        }


        // Once counterForVirus passes 5, each spawn adds 0.5: 3, 3.5, 4, 4.5, then it stops.
        if(DrawingController.instance.counterForVirus > 5 && speedOfVirus < 4.5f)
        {
            speedOfVirus = speedOfVirus + 0.5f;
        }

        yield return new WaitForSeconds(waitSec);
        // The coroutine restarts itself, so enabling it again starts a second loop.
        if (UIController.instance.healthBar.size != 1)
        {
            StartCoroutine(GenerateVirus(timer));
        }
    }
    
}
