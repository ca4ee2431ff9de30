/*
 * Holds the current and last unlocked level numbers as a shared instance. It loads each level's
 * character sprite sets into UIController and advances the unlock progress.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public const int TotalLevelNumber = 12;
    public int currentLevelNumber;
    public int lastUnlockedLevelNumber;
    public static LevelManager instance;
    public int noOfTimeGameCompleted = 1;

    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeLevel(int level)
    {
        currentLevelNumber = level;
        RetriveTexture();
    }


    public void RetriveTexture()
    {
        // Frees the sprites from the previous level before loading new ones.
        Resources.UnloadUnusedAssets();
        // Each set loads only for the levels listed; for other levels the array UIController
        // already holds stays as it is. Example: level 4 loads SideView/4 and FrontView/4.
        if (currentLevelNumber!=2 && currentLevelNumber!=3 && currentLevelNumber!=5)
        {
            UIController.instance.sideViewSprite = Resources.LoadAll<Sprite>("Character/SideView/" + currentLevelNumber.ToString());
        }        
        if(currentLevelNumber == 2 || currentLevelNumber == 6 || currentLevelNumber == 9 || currentLevelNumber == 10 || currentLevelNumber == TotalLevelNumber)
        {
            UIController.instance.frontViewSpriteForBrush = Resources.LoadAll<Sprite>("Character/FrontViewForBrush/" + currentLevelNumber.ToString());
        }

        if (currentLevelNumber == 2 || currentLevelNumber == 5 || currentLevelNumber == 7 || currentLevelNumber == 11 || currentLevelNumber == TotalLevelNumber)
        {
            UIController.instance.frontViewForEatingAnimation = Resources.LoadAll<Sprite>("Character/FrontViewForEating/" + currentLevelNumber.ToString());
        }

        UIController.instance.frontViewSprite = Resources.LoadAll<Sprite>("Character/FrontView/" + currentLevelNumber.ToString());
        
        // Runs after all the sprite loads, so the popup uses the new level's images.
        UIController.instance.SetTextureForLevelStartPopUp();
    }

    /// <summary>
    /// Sets the level without loading any sprites.
    /// </summary>
    public void ParameterPerLevel(int level)
    {
        currentLevelNumber = level;
    }


    public void CheckLastUnlockNumber()
    {
        // Unlocks the next level only when the player finishes the newest unlocked one. Example:
        // last 4 and current 4 gives 5; replaying level 3 changes nothing.
        if(lastUnlockedLevelNumber <= currentLevelNumber && currentLevelNumber < TotalLevelNumber)
        {
            lastUnlockedLevelNumber = currentLevelNumber + 1;
            SaveData.SaveLastLevel();
        }
        else if(lastUnlockedLevelNumber == TotalLevelNumber && currentLevelNumber == TotalLevelNumber)
        {
            // Finishing the final level wraps the unlock back to 1; the completion count goes 1,
            // 2, 3, then 0.
            lastUnlockedLevelNumber = 1;
            noOfTimeGameCompleted++;
            if(noOfTimeGameCompleted > 3)
            {
                noOfTimeGameCompleted = 0;
            }
            SaveData.SaveLastLevel();
        }
    }
}
