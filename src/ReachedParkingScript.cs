using UnityEngine;

/// <summary>
/// Trigger of a parking stop: when the bus drives in, the driver's camera goes off, the stop's camera
/// comes on and the passengers get off. Only the last stop has an EndAudiencePositionFinal.
/// </summary>
public class ReachedParkingScript : MonoBehaviour {

	public GameObject playerCamera;
	public GameObject parkingCamera;
	public GameObject[] passengers;
	public EndAudiencePositionFinal endAudiencePositionFinal;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			playerCamera.SetActive(false);
			parkingCamera.SetActive(true);

			if(endAudiencePositionFinal!=null)
			{
				endAudiencePositionFinal.EnablePassenger();
			}
			else
			{
				foreach(GameObject passenger in passengers)
				{
					passenger.SetActive(true);
				}
			}
		}
	}

	//called by EndAudiencePosition once three passengers have reached the drop-off
	public void EnableCameraAgain()
	{
		parkingCamera.SetActive(false);
		playerCamera.SetActive(true);
	}
}
