using UnityEngine;

/// <summary>
/// Counts passengers entering the drop-off trigger and gives the camera back once three have
/// arrived.
/// </summary>
public class EndAudiencePosition : MonoBehaviour {
	private int PassengerCount;

	private bool messageSent;
	// Use this for initialization
	void Start () 
	{
		PassengerCount=0;
		messageSent=false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// The flag makes sure the camera is handed back once, even while the count stays at three.
		if(PassengerCount==3 && messageSent==false)
		{
		messageSent=true;

			//activate the camera again
			ReachedParkingScript reachedParkingScriptObject =
			FindObjectOfType(typeof(ReachedParkingScript)) as ReachedParkingScript;
			
			reachedParkingScriptObject.EnableCameraAgain();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("passengers"))
		{
		
			PassengerCount++;

			Destroy(other.gameObject);

		}
	}
}
