using UnityEngine;

public class ExitApplication : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape quits only from the main menu.
        if (Input.GetKeyDown(KeyCode.Escape) && UIController.instance.dCanvas["MainMenu"].activeInHierarchy)
        {
            Debug.Log("quit");
            Application.Quit();
        }
    }
}
