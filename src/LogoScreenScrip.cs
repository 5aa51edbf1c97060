/*
 * The first continue tap opens a profile dialog and sets FirstTimeLogoScreen, so later taps go
 * straight to MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoScreenScrip : MonoBehaviour 
{
	public GameObject ProfileDialog;
	public GameObject CountineButton;
	public GameObject TapToCountine;
	public InputField  Name;
	public InputField  Age;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void CountinueButtonClicked()
	{
		int firstTime=PlayerPrefs.GetInt("FirstTimeLogoScreen");
		
		if(firstTime==0)
		{
			ProfileDialog.SetActive(true);
			CountineButton.SetActive(false);
			TapToCountine.SetActive(false);
			
			// The flag is set when the dialog opens, not on OK, so leaving without confirming
			// still skips it next time.
			PlayerPrefs.SetInt("FirstTimeLogoScreen",1);
		}
		else
		{
			Application.LoadLevel("MainMenu");
		}
	}
	
	public void OkButtonClicked()
	{
		string name=Name.text;
		string age=Age.text;
		
		// Empty fields are saved as the defaults Player and 00.
		if(name==string.Empty)
		{
			PlayerPrefs.SetString("UserName","Player");
		}
		else
		{
			PlayerPrefs.SetString("UserName",name);
		}
		
		if(age==string.Empty)
		{
			PlayerPrefs.SetString("UserAge","00");
		}
		else
		{
			PlayerPrefs.SetString("UserAge",age);
		}
		
		Application.LoadLevel("MainMenu");
	}
	
}
