using UnityEngine;

/// <summary>
/// In-race camera controls: turns the orbit pivot and toggles between the side camera and the
/// dashboard view.
/// </summary>
public class CameraButtonScript : MonoBehaviour 
{
	public GameObject COM;
	//center of mass object
	public GameObject camera1;
	//side camera
	public GameObject DashBoardcamera1;
	//dashboard camera
	public GameObject dashBoard;
	//dashboard prefab
	private int currentBus;
	void Start () 
	{
		currentBus=PlayerPrefs.GetInt("SelectedBus",1);
	}
	
	public void CameraButtonClicked()
	{
		// Each press turns the pivot a further 90 degrees around Y, so four presses bring it back
		// to the start.
		COM.transform.eulerAngles=new Vector3(COM.transform.eulerAngles.x,COM.transform.eulerAngles.y+90,COM.transform.eulerAngles.z);
	}
	
	public void TopViewCameraButtonClicked()
	{
		if(camera1.activeInHierarchy==true)
		{
			//Camera is already on
			
			//hide the player camera
			camera1.SetActive(false);
			
			//show the dashboard camera
			ShowDashBoardCamera();
			dashBoard.SetActive(true);
		}
		else if(getCameraActive()==true)
		{
			//dashboard camera is active and so we are to hide it
			
			//hide the dashboard camera
			HideDashBoardCamera();
			//show the player camera
			camera1.SetActive(true);
			
			dashBoard.SetActive(false);
		}
	}
	
	private void ShowDashBoardCamera()
	{
		DashBoardcamera1.SetActive(true);
	}
	
	private void HideDashBoardCamera()
	{
		DashBoardcamera1.SetActive(false);
	}
	
	private bool getCameraActive()
	{
		// Switching back from the dashboard is only allowed for bus 1; on other buses the
		// dashboard view stays on.
		if(currentBus==1 && DashBoardcamera1.activeInHierarchy==true)
		{
			return true;
		}
		
		return false;
	}
	// Update is called once per frame
	void Update () 
	{
	}
}
