/*
 * Reads the bus chosen in the showroom from the SelectedBus key, defaulting to 1, activates that
 * bus model, and moves the shared siren to a local position set for that model.
 */
using UnityEngine;

public class BusSelectedScript : MonoBehaviour {

	public GameObject bus1;
	public GameObject bus2;
	public GameObject bus3;
	public GameObject bus4;
	public GameObject siren;
	// Use this for initialization
	void Start () {
		// A stored value outside 1 to 4 matches no branch, so no bus is activated and the siren
		// keeps its scene position.
		int SelectedBus=PlayerPrefs.GetInt("SelectedBus",1);
		if(SelectedBus==1)
		{
		bus1.SetActive(true);
			siren.transform.localPosition=new Vector3(-0.129f,3.41f,3.78f);
		}
		if(SelectedBus==2)
		{
			bus2.SetActive(true);
			siren.transform.localPosition=new Vector3(-0.108f,3.082f,3.105f);
		}
		if(SelectedBus==3)
		{
			bus3.SetActive(true);
			siren.transform.localPosition=new Vector3(-0.108f,3.082f,3.105f);
		}
		if(SelectedBus==4)
		{
			bus4.SetActive(true);
			siren.transform.localPosition=new Vector3(-0.11f,3.958f,4.02f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
