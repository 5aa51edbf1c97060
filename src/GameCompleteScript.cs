/*
 * Runs when a level is won: adds the level's cash reward to UserCash and shows it, draws a random
 * fuel figure, derives distance from it, and adds both to the running totals FuelUsed and
 * DistanceCoverd. Home and Next set the time scale back to 1 before loading a scene, and Next
 * advances the saved level index.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour {
	public Text cashText;
	public Text fuelText;
	public Text distanceText;
	
	public int[] levelWinPrice;
	
	private int fuelUsedThisLevel;
	
	// Use this for initialization
	void Start () {
		
		// Overwrites any inspector values, so the reward is (index+1)*1000, giving Level3 3000.
		// The array needs at least 10 elements.
		for(int i=0;i<10;i++)
		{
			levelWinPrice[i]=(i+1)*1000;
		}
		// Fuel is drawn before distance is worked out, as the distance comes from this level's fuel.
		GetLevelWinPrice();
		
		GetFuelText();
		GetDistanceText();
	}
	
	// Update is called once per frame
	void Update() {
		
	}
	
	public void Home()
	{
		// Needs an object named buttonclick with an AudioSource in the scene.
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		Application.LoadLevel("MainMenu");
	}
	
	
	public void Next()
	{
		
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		// CurrentLeve1 holds a zero-based index, so scene LevelN has index N-1.
		int i=PlayerPrefs.GetInt("CurrentLeve1");
		
		i++;
		
		PlayerPrefs.SetInt("CurrentLeve1",i);
		
		// After Level10, index 9 becomes 10 and there is no further scene, so play returns to the
		// menu.
		if(i==10)
		{
			Application.LoadLevel("MainMenu");
			return;
		}
		
		// Turns the saved index back into a scene number; finishing Level3 saves index 3 and loads
		// Level4.
		i++;
		Application.LoadLevel("Level"+i);
	}
	
	
	
	private void GetDistanceText()
	{
		// Distance is this level's fuel times 20, e.g. 15 litres shows as 300 Km.
		int distance=fuelUsedThisLevel*20;		//for this level
		distanceText.text=distance+" Km";
		
		//get total distance of all levels
		int TotalDistance=PlayerPrefs.GetInt("DistanceCoverd");
		// The same total is also added to by GameOverScript, so it covers won and lost levels.
		TotalDistance+=distance;
		
		PlayerPrefs.SetInt("DistanceCoverd",TotalDistance);
		
	}
	
	private void GetFuelText()
	{
		// Random.Range with ints excludes the maximum, so fuel is 1 to 19 litres.
		fuelUsedThisLevel=Random.Range(1,20);
		
		
		
		fuelText.text=fuelUsedThisLevel+" Ltr";
		
		
		int fuelUsedTemp=PlayerPrefs.GetInt("FuelUsed");
		fuelUsedTemp+=fuelUsedThisLevel;
		
		PlayerPrefs.SetInt("FuelUsed",fuelUsedTemp);
	}
	
	private void GetLevelWinPrice()
	{
		
		// The scene name picks the reward; a scene not named Level1 to Level10 leaves cashText and
		// UserCash unchanged.
		if(Application.loadedLevelName=="Level1")
		{
			cashText.text="$ "+levelWinPrice[0];
			
			//add the cash
			int userCash=PlayerPrefs.GetInt("UserCash");
			userCash+=levelWinPrice[0];
			
			PlayerPrefs.SetInt("UserCash",userCash);
		}
		else
			if(Application.loadedLevelName=="Level2")
			{
				cashText.text="$ "+levelWinPrice[1];
				
				//add the cash
				int userCash=PlayerPrefs.GetInt("UserCash");
				userCash+=levelWinPrice[1];
				
				PlayerPrefs.SetInt("UserCash",userCash);
			}
			else
				if(Application.loadedLevelName=="Level3")
				{
					cashText.text="$ "+levelWinPrice[2];
					
					//add the cash
					int userCash=PlayerPrefs.GetInt("UserCash");
					userCash+=levelWinPrice[2];
					
					PlayerPrefs.SetInt("UserCash",userCash);
				}
				else
					if(Application.loadedLevelName=="Level4")
					{
						cashText.text="$ "+levelWinPrice[3];
						
						//add the cash
						int userCash=PlayerPrefs.GetInt("UserCash");
						userCash+=levelWinPrice[3];
						
						PlayerPrefs.SetInt("UserCash",userCash);}
					else
						if(Application.loadedLevelName=="Level5")
						{
							cashText.text="$ "+levelWinPrice[4];
							
							//add the cash
							int userCash=PlayerPrefs.GetInt("UserCash");
							userCash+=levelWinPrice[4];
							
							PlayerPrefs.SetInt("UserCash",userCash);}
						else
							if(Application.loadedLevelName=="Level6")
							{
								cashText.text="$ "+levelWinPrice[5];
								
								//add the cash
								int userCash=PlayerPrefs.GetInt("UserCash");
								userCash+=levelWinPrice[5];
								
								PlayerPrefs.SetInt("UserCash",userCash);
							}
							else
								if(Application.loadedLevelName=="Level7")
								{
									cashText.text="$ "+levelWinPrice[6];
									
									//add the cash
									int userCash=PlayerPrefs.GetInt("UserCash");
									userCash+=levelWinPrice[6];
									
									PlayerPrefs.SetInt("UserCash",userCash);
								}
								else
									if(Application.loadedLevelName=="Level8")
									{
										cashText.text="$ "+levelWinPrice[7];
										
										//add the cash
										int userCash=PlayerPrefs.GetInt("UserCash");
										userCash+=levelWinPrice[7];
										
										PlayerPrefs.SetInt("UserCash",userCash);
									}
									else
										if(Application.loadedLevelName=="Level9")
										{
											cashText.text="$ "+levelWinPrice[8];
											
											//add the cash
											int userCash=PlayerPrefs.GetInt("UserCash");
											userCash+=levelWinPrice[8];
											
											PlayerPrefs.SetInt("UserCash",userCash);
										}
										else
											if(Application.loadedLevelName=="Level10")
											{
												cashText.text="$ "+levelWinPrice[9];
												
												//add the cash
												int userCash=PlayerPrefs.GetInt("UserCash");
												userCash+=levelWinPrice[9];
												
												PlayerPrefs.SetInt("UserCash",userCash);
											}
		
	}
}
