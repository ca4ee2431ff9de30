/*
 * Fills the level-start popup with the current level's number, info and character images, and with
 * one icon per task of that level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelStartPopUp : MonoBehaviour
{

    public GameObject levelNumber, info, character, taskElement; //refers to the images in LevelStart popUp
    public Sprite[] levelNumbers , infos; //level wise task info images





    void SetTextureForLevelStartPopUp()
    {
        // Levels start at 1 and arrays at 0, so level 1 uses index 0.
        levelNumber.GetComponent<Image>().sprite = levelNumbers[LevelManager.instance.currentLevelNumber - 1];
        info.GetComponent<Image>().sprite = infos[LevelManager.instance.currentLevelNumber - 1];
        character.GetComponent<Image>().sprite = UIController.instance.fullCharacterForPopUp[LevelManager.instance.currentLevelNumber - 1];
        // Hides every layout before showing the one that fits this level's task count.
        for(int i = 0; i <taskElement.transform.childCount; i++)
        {
            taskElement.transform.GetChild(i).gameObject.SetActive(false);
        }
        Task tm = Constant.TASK_PER_LEVEL[LevelManager.instance.currentLevelNumber - 1];
        // Child taskCount-1 holds the layout for that many tasks; two tasks use child 1.
        Transform parent = taskElement.transform.GetChild(tm.taskCount-1);
        parent.gameObject.SetActive(true);
        for (int i = 0;i<tm.taskCount;i++)
        {
            // Slots start at child 1 of the layout; each icon loads from the task enum value as an
            // integer.
            parent.GetChild(i + 1).transform.GetChild(0).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Task  Icon/" + ((int)tm.taskList[i]).ToString());
        }
    }
}
