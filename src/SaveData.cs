/*
 * Stores and restores LevelManager's last unlocked level and completion count in PlayerPrefs under
 * fixed keys.
 */
using UnityEngine;

public class SaveData : MonoBehaviour {
 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static void SaveLastLevel()
	{
		//set the Current Player Result........
		PlayerPrefs.SetInt ("WTP_Last_Level", LevelManager.instance.lastUnlockedLevelNumber);
		PlayerPrefs.SetInt ("WTP_GameCompleted", LevelManager.instance.noOfTimeGameCompleted);
	}
	public static void RetriveLastevel()
	{
		// GetInt gives 0 for a missing key, so no save and a stored 0 both restore level 1 and
		// zero completions.
		if(PlayerPrefs.GetInt ("WTP_Last_Level")!= 0)
		{
			LevelManager.instance.lastUnlockedLevelNumber =  PlayerPrefs.GetInt ("WTP_Last_Level");
		}
		else
		{
			LevelManager.instance.lastUnlockedLevelNumber = 1;
		}
		if(PlayerPrefs.GetInt ("WTP_GameCompleted")!= 0)
		{
			LevelManager.instance.noOfTimeGameCompleted =  PlayerPrefs.GetInt ("WTP_GameCompleted");
		}
		else
		{
			LevelManager.instance.noOfTimeGameCompleted = 0;
		}
	}
}
