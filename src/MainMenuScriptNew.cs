using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// Main menu: ad setup, the periodic rating prompt, exit confirmation and scene navigation.
/// </summary>
public class MainMenuScriptNew : MonoBehaviour {

	public GameObject MainMenuButtons;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;
	
	
	// Use this for initialization
	void Start ()
	{
		//init the unity ads
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		
		
		RateUsDialog.SetActive(false);
		ExitDialog.SetActive(false);
		MainMenuButtons.SetActive(true);

		//show the RateUsScript
		//1. Show the RateUsScript only when alreadyRated !=1
		//2. Show the RateUsScript after every 3 times
		
		int showRateDialogValue=PlayerPrefs.GetInt("ShowRateDialog",1);
		// Becomes 1 only after Like is pressed.
		int alreadyRated=PlayerPrefs.GetInt("AlreadyRated");
		
		// The counter starts at 1 and goes up on each menu load, so the prompt shows on the 3rd,
		// 6th, 9th load and so on.
		if(alreadyRated==0 && showRateDialogValue%3==0 )
		{
			ShowRateDialog();
		}
		
		showRateDialogValue++;
		PlayerPrefs.SetInt("ShowRateDialog",showRateDialogValue);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Android's back key maps to Escape, so the back button opens the exit dialog.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			ShowExitDialog();
		}
	}
	
	// Show the rate us box
	public void ShowRateDialog()
	{
		RateUsDialog.SetActive(true);
		MainMenuButtons.SetActive(false);
	}
	
	public void LikeButtonClicked()
	{
		//we dont want to show RateUsScript More and show indefinately
		PlayerPrefs.SetInt("AlreadyRated",1);
		
		RateUsDialog.SetActive(false);
		MainMenuButtons.SetActive(true);
		
		Application.OpenURL("market://details?id=com.example.mountain.police.prison.bus");
	}
	
	public void LaterButtonClicked()
	{
		RateUsDialog.SetActive(false);
		MainMenuButtons.SetActive(true);
	}
	
	public void ShowExitDialog()
	{
		
		// An ad is shown first, if one is ready, before the exit dialog appears.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
		
		
		MainMenuButtons.SetActive(false);
		ExitDialog.SetActive(true);
	}
	public void YesButtonClicked()
	{
		Application.Quit();
	}
	public void NoButtonClicked()
	{
		MainMenuButtons.SetActive(true);
		ExitDialog.SetActive(false);
	}
	
	public void QuitButtonClicked()
	{
		ShowExitDialog();
	}
	
	public void ShowRoomButtonClicked()
	{
		Application.LoadLevel("BusSelection");
	}
	
	
	public void DrivebuttonClicked()
	{
		Application.LoadLevel("LevelSelection");
	}
	
	public void MoreAppsButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}
}
