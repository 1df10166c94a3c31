using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// Keeps play and ad counters in PlayerPrefs and drives the quit prompt, the ad button and the
/// rating box; its public methods take no arguments.
/// </summary>
public class GameAssets : MonoBehaviour {

	public GameObject canvasQuit;
	public GameObject buttonUnityAd;
	public GameObject rateBox;
	public Text livestext;
	/// <summary>
	/// Zero or one; one means the quit prompt is showing and the next escape press exits.
	/// </summary>
	int prepareQuit;
	/// <summary>
	/// Seconds counted in Update, saved by CheckStartApp and restored in Start, so the count
	/// carries over across scenes.
	/// </summary>
	float adTimer;
	int lives;
	int playTimer;
	int ad_freq;
	// Use this for initialization
	void Start () {
		playTimer = PlayerPrefs.GetInt ("PlayTimer", 0);
		adTimer = PlayerPrefs.GetFloat ("AdTimer", 0);
		 
		// The target returns IEnumerator, so SendMessage runs it as a coroutine and the ad check
		// waits seven seconds.
		SendMessage ("CheckUnityAd", 7);
	}

	// Update is called once per frame
	void Update () {

		adTimer += Time.deltaTime;

		if (Input.GetKeyDown("escape") && prepareQuit==1)
		{
			Application.Quit();
		}
		// This check comes after the quit check, so the press that sets prepareQuit to one cannot
		// also quit in the same frame.
		if (Input.GetKeyDown("escape") && prepareQuit==0)
		{
			canvasQuit.SetActive (true);
			prepareQuit = 1;
			// CheckQuit hides the prompt and clears the flag after three seconds, so escape must
			// be pressed twice within that time to quit.
			SendMessage ("CheckQuit", 3);
		}
	}
	IEnumerator CheckQuit(float delay)
	{
		yield return new WaitForSeconds(delay);
		canvasQuit.SetActive (false);
		prepareQuit = 0;
	}
	IEnumerator CheckUnityAd(float delay)
	{
		 
		yield return new WaitForSeconds(delay);

		if (Advertisement.IsReady ("rewardedVideoZone")) 
		{
			buttonUnityAd.SetActive (true);
		} 
		else {
			buttonUnityAd.SetActive (false);
		}
		if (Advertisement.IsReady ("bonusvideoredgem")) 
		{
			PlayerPrefs.SetInt ("bonusvideoready", 1);
		} 
		else {
			PlayerPrefs.SetInt ("bonusvideoready", 0);
		}
	}

	public void GameQuit(){
		Application.Quit ();
	}
	public void ShowUnityAd(){
		if (!Advertisement.IsReady ("rewardedVideoZone"))
			return;
		Advertisement.Show ("rewardedVideoZone");
		lives = PlayerPrefs.GetInt ("ForgiveKeys", 0);
		// Each ad adds three to the stored count, for example 2 becomes 5.
		lives += 3;
		PlayerPrefs.SetInt ("ForgiveKeys", lives);
		livestext.text = lives.ToString(); 
		// Reloads scene 3 when it is current; from any other scene it loads scene 2.
		if (Application.loadedLevel == 3) {
			Application.LoadLevel (3);
		}
		else {
			Application.LoadLevel (2);
		}
	}
	public void HelpText(){
		Application.LoadLevel (3);
	}
	public void Home(){
		Application.LoadLevel (0);
	}
	public void Character(){
		PlayerPrefs.SetInt ("LoadedLevel", Application.loadedLevel);
		Application.LoadLevel (7);
	}
	public void Home_Nightmare(){
		Application.LoadLevel (1);
	}
	public void BonusVideoRedGem(){
		Advertisement.Show ("bonusvideoredgem");
	}
	public void StartAppInterstitial(){
		if (Advertisement.IsReady ("interstitial")) {
			Advertisement.Show ("interstitial");
		}
	}
	public void CheckStartApp(){
		playTimer = PlayerPrefs.GetInt ("PlayTimer", 0);
		playTimer += 1;
		PlayerPrefs.SetInt ("PlayTimer", playTimer);
		// Exact equality opens the box only on the fortieth call.
		if (playTimer == 40) {
			rateBox.SetActive (true);
		}
		// At 310 seconds the saved timer resets to 0 and an interstitial is tried; at 200 seconds,
		// 200 is saved and counting continues.
		if (adTimer > 300) {
			PlayerPrefs.SetFloat ("AdTimer", 0);
			StartAppInterstitial ();
			adTimer = 0;
		} else {
			PlayerPrefs.SetFloat ("AdTimer", adTimer);
		}
	}
	public void RateNow(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.dungeonamazonrun");
		rateBox.SetActive (false);
		Dictionary<string, object> parameters = new Dictionary<string, object>(); 
		parameters.Add("RateNow", 1);
		Analytics.CustomEvent("Rate", parameters);
	}
	public void NoRate(){
		rateBox.SetActive (false);
		Dictionary<string, object> parameters = new Dictionary<string, object>(); 
		parameters.Add("NoRate", 1);
		Analytics.CustomEvent("Rate", parameters);
	}
}
