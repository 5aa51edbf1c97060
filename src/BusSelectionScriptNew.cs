/*
 * Drives the bus showroom: left and right buttons cycle currentBus through 1 to 4 with wraparound,
 * switch Animator bools on the camera, and set new targets for four stat bars that Update slides
 * toward them each frame. After every change BusStatus reads the bus's saved status and shows
 * either the lock, buy button and price, or nothing. Buying opens a confirm or not-enough-cash
 * dialog, and confirming writes the unlock and deducts the price from UserCash. Select saves the
 * chosen bus for the driving scene, and a finished rewarded video adds 500 cash.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BusSelectionScriptNew : MonoBehaviour {
	public Animator MainCamera;

	public Text cashText;

	public GameObject BuyButton;

	public GameObject Locked;
	/// <summary>
	/// Prices for buses 2, 3 and 4 sit at indexes 0, 1 and 2, since every lookup uses busNumber-2
	/// and bus 1 is always treated as unlocked.
	/// </summary>
	public int[] busPrices;

	public Text BusPriceText;

	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	
	public GameObject leftButton;

	public GameObject rightButton;

	
	public GameObject VideoButton;

	public GameObject PriceBar;
	public GameObject unlockAll;


	/// <summary>
	/// Stays in 1 to 4; the arrow handlers wrap it at both ends.
	/// </summary>
	private int currentBus;
	/// <summary>
	/// Each bar has a target set per bus and a current value that Update moves toward it and writes
	/// into the bar's x scale.
	/// </summary>
	private float targetLengthBar1;
	private float currentLengthBar1;
	private float targetLengthBar2;
	private float currentLengthBar2;
	private float targetLengthBar3;
	private float currentLengthBar3;
	private float targetLengthBar4;
	private float currentLengthBar4;


	public GameObject Bar1;
	public GameObject Bar2;
	public GameObject Bar3;
	public GameObject Bar4;
	
	void Awake () 
	{
	

	}
	// Use this for initialization
	void Start () 
	{

		// Must be set before UnLockEveryThing runs, because that method calls
		// BusStatus(currentBus).
		currentBus = 1;
		if(PlayerPrefs.GetInt("InAppDone",0)==1)
		{
			UnLockEveryThing();
		}
		cashText.text="$ "+PlayerPrefs.GetInt("UserCash");
		// These starting targets are the same values the arrow handlers use when arriving at bus
		// 1.
		targetLengthBar1=0.3f;
		targetLengthBar2=0.2f;
		targetLengthBar3=0.4f;
		targetLengthBar4=0.3f;
		
		currentLengthBar1=0;
		currentLengthBar2=0;
		currentLengthBar3=0;
		currentLengthBar4=0;
		
		
	}

	public void unlockAllButtonClicked()
	{
		// The unlock is bought through the app store; only a completed purchase unlocks.
		if(AppStore.Buy("unlockAll"))
		{
			PlayerPrefs.SetInt("InAppDone",1);
			UnLockEveryThing();
		}
	}

	/// <summary>
	/// Writes status 1 for buses 2, 3 and 4, refreshes the lock UI for the bus on screen and hides
	/// the unlock-all button.
	/// </summary>
	public void UnLockEveryThing()
	{
	
		PlayerPrefs.SetInt("Bus2Status",1);
		PlayerPrefs.SetInt("Bus3Status",1);
		PlayerPrefs.SetInt("Bus4Status",1);

		BusStatus(currentBus);
		
		unlockAll.SetActive(false);
	}
	// Update is called once per frame
	void Update () 
	{
		// Each bar moves by deltaTime per frame toward its target; at 60 fps that is about 0.0167
		// per frame, so rising from 0 to 0.3 takes about 18 frames.
		if(currentLengthBar1<targetLengthBar1)
		{
			currentLengthBar1+=Time.deltaTime;
		}
		if(currentLengthBar2<targetLengthBar2)
		{
			currentLengthBar2+=Time.deltaTime;
		}
		if(currentLengthBar3<targetLengthBar3)
		{
			currentLengthBar3+=Time.deltaTime;
		}
		if(currentLengthBar4<targetLengthBar4)
		{
			currentLengthBar4+=Time.deltaTime;
		}
		
		if(currentLengthBar1>targetLengthBar1)
		{
			currentLengthBar1-=Time.deltaTime;
		}
		if(currentLengthBar2>targetLengthBar2)
		{
			currentLengthBar2-=Time.deltaTime;
		}
		if(currentLengthBar3>targetLengthBar3)
		{
			currentLengthBar3-=Time.deltaTime;
		}
		if(currentLengthBar4>targetLengthBar4)
		{
			currentLengthBar4-=Time.deltaTime;
		}
		
		
		
		
		// Rechecked every frame, so the video button is visible only while an ad is ready.
		if(Advertisement.IsReady())
		{
			VideoButton.SetActive(true);
		}
		else
		{
			VideoButton.SetActive(false);
		}
		
		Bar1.transform.localScale=new Vector3(currentLengthBar1,1,1);
		Bar2.transform.localScale=new Vector3(currentLengthBar2,1,1);
		Bar3.transform.localScale=new Vector3(currentLengthBar3,1,1);
		Bar4.transform.localScale=new Vector3(currentLengthBar4,1,1);
	}
	
	public void rightButtonClicked()
	{
	// Right steps to the previous bus (1 to 4, 2 to 1, 3 to 2, 4 to 3): the current bus's Animator
	// bool is cleared, the destination's is set, and bar targets take the destination's values.
	if(currentBus==1)
		{
			MainCamera.SetBool("gotobus1",false);
			MainCamera.SetBool("gotobus4",true);

			targetLengthBar1=1;
			targetLengthBar2=0.8f;
			targetLengthBar3=1;
			targetLengthBar4=0.9f;
		}
		else if(currentBus==2)
		{
			MainCamera.SetBool("gotobus2",false);
			MainCamera.SetBool("gotobus1",true);
			
			targetLengthBar1=0.3f;
			targetLengthBar2=0.2f;
			targetLengthBar3=0.4f;
			targetLengthBar4=0.3f;
		}
		else if(currentBus==3)
		{
			MainCamera.SetBool("gotobus3",false);
			MainCamera.SetBool("gotobus2",true);
			
			targetLengthBar1=0.4f;
			targetLengthBar2=0.3f;
			targetLengthBar3=0.5f;
			targetLengthBar4=0.4f;
		}
		else if(currentBus==4)
		{
			MainCamera.SetBool("gotobus4",false);
			MainCamera.SetBool("gotobus3",true);
			
			targetLengthBar1=0.6f;
			targetLengthBar2=0.5f;
			targetLengthBar3=0.7f;
			targetLengthBar4=0.6f;
		}
	
		if(currentBus==1)
		{
			currentBus=4;
		}
		else
		{
			currentBus--;
		}
		
		BusStatus(currentBus);
	}
	
	/// <summary>
	/// Left steps to the next bus (1 to 2, 2 to 3, 3 to 4, 4 to 1), mirroring rightButtonClicked.
	/// </summary>
	public void LeftButtonClicked()
	{
		print("CurrentBus : "+currentBus);

		// Only this handler sets the Animator speed.
		MainCamera.speed=1;
		if(currentBus==1)
		{
			MainCamera.SetBool("gotobus1",false);
			MainCamera.SetBool("gotobus2",true);
			print("here");
			
			targetLengthBar1=0.4f;
			targetLengthBar2=0.3f;
			targetLengthBar3=0.5f;
			targetLengthBar4=0.4f;
		}
		else if(currentBus==2)
		{
			MainCamera.SetBool("gotobus2",false);
			MainCamera.SetBool("gotobus3",true);
			
			targetLengthBar1=0.6f;
			targetLengthBar2=0.5f;
			targetLengthBar3=0.7f;
			targetLengthBar4=0.6f;
		}
		else if(currentBus==3)
		{
			MainCamera.SetBool("gotobus3",false);
			MainCamera.SetBool("gotobus4",true);
			
			targetLengthBar1=1;
			targetLengthBar2=0.8f;
			targetLengthBar3=1;
			targetLengthBar4=0.9f;
		}
		else if(currentBus==4)
		{
			MainCamera.SetBool("gotobus4",false);
			MainCamera.SetBool("gotobus1",true);
			
			targetLengthBar1=0.3f;
			targetLengthBar2=0.2f;
			targetLengthBar3=0.4f;
			targetLengthBar4=0.3f;
		}
		
		if(currentBus==4)
		{
			currentBus=1;
		}
		else
		{
			currentBus++;
		}
		
		BusStatus(currentBus);
	}
	
	
	/// <summary>
	/// Bus 1 always shows as unlocked; buses 2 to 4 follow their saved status, 0 meaning locked and
	/// 1 owned, and any other value leaves the UI as it was.
	/// </summary>
	private void BusStatus(int busNumber)
	{
		if(busNumber!=1)
		{
			// A missing key reads as 0, so a bus is locked until bought or unlocked.
			int status=PlayerPrefs.GetInt("Bus"+busNumber+"Status");
			
			if(status == 0)
			{
				
				Locked.SetActive(true);
				BuyButton.SetActive(true);
				
				// For example, bus 3 shows busPrices[1].
				BusPriceText.text="$ "+busPrices[busNumber-2];
				PriceBar.SetActive(true);
			}
			else if(status==1)
			{
				
				Locked.SetActive(false);
				BuyButton.SetActive(false);
				
				BusPriceText.text=string.Empty;
				PriceBar.SetActive(false);
			}	
		}
		else if(busNumber==1)
		{
						
						Locked.SetActive(false);
						BuyButton.SetActive(false);
						
						BusPriceText.text=string.Empty;
						PriceBar.SetActive(false);
		}
		
	}
	
	public void BuyButtonClicked()
	{
		int userCash=PlayerPrefs.GetInt("UserCash");
		// Expects currentBus to be 2 to 4, since bus 1 has no price entry. Either dialog hides the
		// arrows and lock buttons until it is closed.
		if(userCash>=busPrices[currentBus-2])
		{
			BuyDialog.SetActive(true);
			HideLockedButtons();
		}
		else
		{
			NotEnoughCashDialog.SetActive(true);
			HideLockedButtons();
		}
	}
	
	private void HideLockedButtons()
	{
		BuyButton.SetActive(false);
		Locked.SetActive(false);
		leftButton.SetActive(false);
		rightButton.SetActive(false);
	}
	
	private void ShowLockedButtons()
	{
		BuyButton.SetActive(true);
		Locked.SetActive(true);
		leftButton.SetActive(true);
		rightButton.SetActive(true);
	}
	
	public void OkButtonNotEnoughCash()
	{
		NotEnoughCashDialog.SetActive(false);
		ShowLockedButtons();
	}
	
	public void NoButtonClickedBuyDialog()
	{
		BuyDialog.SetActive(false);
		ShowLockedButtons();
	}
	
	public void YesButtonClickedBuyDialog()
	{
		BuyDialog.SetActive(false);
		leftButton.SetActive(true);
		rightButton.SetActive(true);
		
		//set the bus status
		PlayerPrefs.SetInt("Bus"+currentBus+"Status",1);
		// Refreshing after the status write hides the lock, buy button and price for the bus just
		// bought.
		BusStatus(currentBus);
		
		
		//deduct the money
		int userCash=PlayerPrefs.GetInt("UserCash");
		// No recheck here: this dialog is opened by BuyButtonClicked only when cash covered the
		// price.
		userCash-=busPrices[currentBus-2];
		
		PlayerPrefs.SetInt("UserCash",userCash);
		cashText.text=userCash+string.Empty;
	}	
	
	public void BackButtonClicked()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public void SelectButtonClicked()
	{
		
		// Bus 1 can be selected whatever its stored status.
		int busStatus=PlayerPrefs.GetInt("Bus"+currentBus+"Status");
		if(busStatus == 1 || currentBus == 1){
		PlayerPrefs.SetInt("SelectedBus",currentBus);
			// Needs a GoogleMobileAdsDemoScript in the scene; the interstitial is requested before
			// LevelSelection loads.
			GoogleMobileAdsDemoScript googleMobileAdsDemoScript = FindObjectOfType(typeof(GoogleMobileAdsDemoScript)) as GoogleMobileAdsDemoScript;
			googleMobileAdsDemoScript.ShowInterstitial();
		Application.LoadLevel("LevelSelection");
		}
		else
		{
			BuyButtonClicked();
		}
		
	}
	
	public void VideoButtonClicked()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}
	
	
	
	/// <summary>
	/// Only a finished ad adds 500 to UserCash; skipped or failed ads only log.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				
				int userCash=PlayerPrefs.GetInt("UserCash");
				userCash+=500;
				
				PlayerPrefs.SetInt("UserCash",userCash);
				cashText.text=userCash+string.Empty;
				
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}

}
