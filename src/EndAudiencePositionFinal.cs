/*
 * Trigger zone that counts and destroys each object tagged passengers entering it, and from the
 * first passenger reports game completion once through GaldelorBhaiKiFarmaish.ShowGameComplete.
 * EnablePassenger reactivates the three assigned passenger objects.
 */
using UnityEngine;

public class EndAudiencePositionFinal : MonoBehaviour {
	private int PassengerCount;
	
	private bool messageSent;
	
	public GameObject passenger1;
	public GameObject passenger2;
	public GameObject passenger3;
	
	// Use this for initialization
	void Start () 
	{
		PassengerCount=0;
		messageSent=false;
	}

	public void EnablePassenger()
	{
		passenger1.SetActive(true);
		passenger2.SetActive(true);
		passenger3.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	// messageSent keeps the report to one call, though the count stays at one or more on later
	// frames.
	if(PassengerCount>=1 && messageSent==false)
		{
			messageSent=true;
		print("here");
		GaldelorBhaiKiFarmaish galdelorBhaiKiFarmaishObject =FindObjectOfType(typeof(GaldelorBhaiKiFarmaish)) as GaldelorBhaiKiFarmaish;
			galdelorBhaiKiFarmaishObject.ShowGameComplete();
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
