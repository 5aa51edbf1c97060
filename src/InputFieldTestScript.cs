using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the typed text onto the first child label of the Ok object.
/// </summary>
public class InputFieldTestScript : MonoBehaviour 
{
	
	public InputField inputfromuser;
	public GameObject Ok;
	// Use this for initialization
	void Start () 
	{
	}
	
	public void OkButtonClicked()
	{
		// Needs the Ok object's first child to carry a Text component.
		Ok.transform.GetChild(0).GetComponent<Text>().text=inputfromuser.text;
	}
	// Update is called once per frame
	void Update () 
	{
	}
}
