/*
 * Runs the level-selection screen. On start it logs an analytics event, shows ads, and enables
 * only the buttons for unlocked levels, putting a lock sprite on the rest. Each levelNa handler
 * ends the analytics event and passes its zero-based index to LoadLoading. LoadLoading saves the
 * one-based level number in Preferences and loads the next scene in build order.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour 
{
	public Sprite lockSprite;
	public GameObject loading, logo;
	public List<Button> selectionButtons = new List<Button>();

	void Start () {
		GA_TestLogEvents.Instance.GameAnalyticeEventStart ("Level Selection");
		ConsoliAds.Instance.ShowInterstitial (0);
		ConsoliAds.Instance.ShowBanner (1);
		loading.SetActive (false);
		
		int currentScore = Preferences.Instance.Score;
		
		for (int i = 0; i < selectionButtons.Count; i++) 
		{
			// LevelUnlock counts unlocked levels. With 3, buttons 0 to 2 are enabled and button 3
			// onward is locked.
			if (i < Preferences.Instance.LevelUnlock) 
			{
				selectionButtons [i].enabled = true;
			}
			else
			{
				selectionButtons[i].enabled = false;
				// Each locked button needs a child named "Image" with an Image component;
				// otherwise FindChild returns null and this line throws.
				selectionButtons[i].gameObject.transform.FindChild("Image").GetComponent<Image>().sprite = lockSprite;
			}
		}
	}

	void LateUpdate () 
	{
		// GetKey stays true on every frame the key is held, so Quit is called again on each of
		// those frames.
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	void BackMainMenu(){
		Application.LoadLevel("Environment Selection");
		StartDialog();
	}
	
	public void level1a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (0);
	}
	
	public void level2a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (1);
	}
	
	public void level3a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (2);
	}
	
	public void level4a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (3);
	}
	
	public void level5a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (4);
	}
	
	public void level6a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (5);
	}
	
	public void level7a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (6);
	}
	
	public void level8a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (7);
	}
	
	public void level9a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (8);
	}	
	
	public void level10a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (9);
	}
	
	public void level11a(){
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Level Selection");
		LoadLoading (10);
	}
	
	void LoadLoading(int levelNo){
		logo.SetActive(false);
		loading.SetActive(true);
		// Example: level3a passes 2, so Preferences.Level becomes 3.
		Preferences.Instance.Level = levelNo+1;
		// Loads whichever scene comes after this one in the build order, so the order of that
		// scene list matters.
		Application.LoadLevel(Application.loadedLevel+1);
	}

	public static void StartDialog() {

		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();	
	}	
}
