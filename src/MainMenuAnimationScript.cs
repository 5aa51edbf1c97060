using UnityEngine;

/// <summary>
/// Cycles four menu pictures, showing one every 6 seconds, starting with the first at once.
/// </summary>
public class MainMenuAnimationScript : MonoBehaviour 
{
	public GameObject img1;
	public GameObject img2;
	public GameObject img3;
	public GameObject img4;
	int currentImg;
	
	// Use this for initialization
	void Start () {
		currentImg=1;
		//repeatedly call playAnimation function
		InvokeRepeating("playAnimation",0,6);
	}
	
	//play the animation
	void playAnimation()
	{
		//first hide all images
		HideAll();
		
		if(currentImg ==1 )
		{
			img1.SetActive(true);
		}
		else if(currentImg==2)
		{
		   img2.SetActive(true);
		}
		else if(currentImg==3)
		{
		   img3.SetActive(true);
		}
		else if(currentImg==4)
		{
		   img4.SetActive(true);
		}
		
		// Wraps after the fourth image back to the first.
		currentImg++;
		if(currentImg>4)
		{
		   currentImg=1;
		}
		
	}
	
	void HideAll()
	{
		img1.SetActive(false);
		img2.SetActive(false);
		img3.SetActive(false);
		img4.SetActive(false);
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
