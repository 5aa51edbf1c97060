using UnityEngine;

/// <summary>
/// Hides in-level extras until the objective dialog is confirmed; isGameStarted marks that moment.
/// </summary>
public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject ObjectiveDialog;
	//the extra thigns that will be showed after ok button
	
	public GameObject[] Extras;
	public bool isGameStarted;
	
	// Use this for initialization
	void Start () 
	{
		isGameStarted=false;
		HideAll();
	}
	
	void HideAll()
	{
		foreach(GameObject obj in Extras)
		{
			obj.SetActive(false);
		}
	}
	
	private void ShowAll()
	{
		foreach(GameObject obj in Extras)
		{
			obj.SetActive(true);
		}
	}
	
	public void OkButtonClicked()
	{
		isGameStarted=true;
		ObjectiveDialog.SetActive(false);
		ShowAll();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
