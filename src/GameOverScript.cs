/*
 * Shown when a level is lost: displays a zero cash result, draws a random fuel figure, derives
 * distance from it, and adds both to the FuelUsed and DistanceCoverd totals it shares with the win
 * screen. Home returns to the menu and Restart reloads the current scene, each after resetting the
 * time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour 
{
	public Text cashText;
	public Text fuelText;
	public Text distanceText;
	
	public int[] levelFailPrice;
	
	private int fuelUsedThisLevel;
	// Use this for initialization
	void Start () 
	{
		// All ten fail prices are forced to 0, so every level shows $ 0 and UserCash is not
		// changed. The array needs at least 10 elements.
		for(int i=0;i<10;i++)
		{
			levelFailPrice[i]=0;
		}
		
		GetLevelFailPrice();
		// This order matters: fuel is drawn first and the distance is worked out from it.
		GetFuelText();
		GetDistanceText();	
		
	}
	
	private void GetDistanceText()
	{
		// At 20 Km per litre, the 1 to 19 litre range gives 20 to 380 Km.
		int distance=fuelUsedThisLevel*20;		//for this level
		distanceText.text=distance+" Km";
		
		//get total distance of all levels
		int TotalDistance=PlayerPrefs.GetInt("DistanceCoverd");
		TotalDistance+=distance;
		PlayerPrefs.SetInt("DistanceCoverd",TotalDistance);
		
	}
	
	private void GetFuelText()
	{
		fuelUsedThisLevel=Random.Range(1,20);

		fuelText.text=fuelUsedThisLevel+" Ltr";
		
		int fuelUsedTemp=PlayerPrefs.GetInt("FuelUsed");
		fuelUsedTemp+=fuelUsedThisLevel;
		PlayerPrefs.SetInt("FuelUsed",fuelUsedTemp);
	}	
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void Home()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// The time scale carries over between scenes, so it is set to normal speed before loading.
		Time.timeScale=1;
		Application.LoadLevel("MainMenu");
	}
	
	public void Restart()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		// Reloads by the build index of the scene now open.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	private void GetLevelFailPrice()
	{
		
		if(Application.loadedLevelName=="Level1")
		{
			cashText.text="$ "+levelFailPrice[0];
		}
		else
			if(Application.loadedLevelName=="Level2")
			{
				cashText.text="$ "+levelFailPrice[1];
				
			}
			else
				if(Application.loadedLevelName=="Level3")
				{
					cashText.text="$ "+levelFailPrice[2];
				}
				else
					if(Application.loadedLevelName=="Level4")
					{
						cashText.text="$ "+levelFailPrice[3];
					}
					else
						if(Application.loadedLevelName=="Level5")
						{
							cashText.text="$ "+levelFailPrice[4];
						}
						else
							if(Application.loadedLevelName=="Level6")
							{
								cashText.text="$ "+levelFailPrice[5];
							}
							else
								if(Application.loadedLevelName=="Level7")
								{
									cashText.text="$ "+levelFailPrice[6];
								}
								else
									if(Application.loadedLevelName=="Level8")
									{
										cashText.text="$ "+levelFailPrice[7];
									}
									else
										if(Application.loadedLevelName=="Level9")
										{
											cashText.text="$ "+levelFailPrice[8];
										}
										else
											if(Application.loadedLevelName=="Level10")
											{
												cashText.text="$ "+levelFailPrice[9];
												
											}
		
	}
}
