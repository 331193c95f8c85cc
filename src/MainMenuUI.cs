/*
 * Runs the main menu. On start it resets time scale and audio pause, shows ads, logs analytics and
 * counts visits, so the rate-us panel opens on every third visit. Public handlers open and close
 * the level, help, exit and rate panels and start purchases or restores. Interstitials from Play
 * and CloseLevelSelection show only while Preferences.RemoveAds is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour
{	
	public GameObject menu, level, exit, rateus, help;
	Animator animator;
	
	void Start () 
	{
		ConsoliAds.Instance.ShowBanner (0);
		ConsoliAds.Instance.ShowInterstitial (0);
		// timeScale and AudioListener.pause are global and carry over between scenes, so they are
		// reset here to normal speed and unpaused audio.
		Time.timeScale = 1;
		AudioListener.pause = false;
		GA_TestLogEvents.Instance.GameAnalyticeEventStart ("Main Menu");
		animator = gameObject.GetComponent<Animator>();

		Preferences.Instance.RateUs++;

		// The count goes up before the test, so the first visit gives 1 and no panel. Counts 3, 6
		// and 9 show the panel.
		if(Preferences.Instance.RateUs % 3 == 0)
		{
			rateus.SetActive(true);
		}

		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.hideAds = false;
			ConsoliAds.Instance.ShowInterstitial (0);
		}
	}

	void Update()
	{
		// Escape opens the exit panel and Space closes it. Both keys are checked every frame, and
		// Escape wins if both are held.
		if (Input.GetKey (KeyCode.Escape)) {
			exit.SetActive(true);
		}
		else if(Input.GetKey (KeyCode.Space))  {
			exit.SetActive(false);
		}
	}

	public void Play()
	{
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Main Menu");
		level.SetActive(true);

		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.ShowInterstitial (1);
		}
	}

	public void MoreFun()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	
	public void RateUs()
	{
		NPBinding.Utility.RateMyApp.AskForReviewNow();
		Debug.Log ("Rate Us");
	}
	
	public void RemoveAdsUp()
	{
		VALVOBEX_InAppController.Instance.BuyInAppProduct (0);
		Debug.Log ("Remove Ads");
	}

	public void Restore(){
		VALVOBEX_InAppController.Instance.RestorePurchases ();
	}

	public void Help()
	{
		help.SetActive(true);
	}

	public void CloseHelp()
	{
		help.SetActive(false);
	}

	public void Settings(){
	}
	
	public void Exit(){
		exit.SetActive(true);
	}
	public void Exitok(){
		Application.Quit();
	}

	public void CloseLevelSelection()
	{
		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.ShowInterstitial (0);
		}
		level.SetActive(false);
		menu.SetActive(true);
	}
	
	public void NoExit(){
		exit.SetActive(false);
	}

	public void RateUsNow(){
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
		rateus.SetActive(false);
	}

	public void RateUsLater(){
		rateus.SetActive(false);
	}
}
