using UnityEngine;

/// <summary>
/// Shows one of a list of objects at a time, with wrap-around next and previous.
/// </summary>
public class ObjectSelection : MonoBehaviour
{
	public GameObject[] Objects;
	private int selectedObject;
	
	// Use this for initialization
	void Start ()
	{
		//initially the first object is selected
		selectedObject=0;
		// An empty array throws in SelectObject, since index 0 does not exist.
		for(int i=0;i<Objects.Length;i++)
		{
			Objects[i].SetActive(false);
		}
		
		//select the first object
		SelectObject();
	}
	//function that select the current object
	void SelectObject()
	{
		Objects[selectedObject].SetActive(true);
	}
	
	//function that select the next object
	public void SelectNextObject()
	{
		//first deselct the current object
		Objects[selectedObject].SetActive(false);
		
		selectedObject++;
		// Wraps past the end back to the first object.
		if(selectedObject==Objects.Length)
		{
			selectedObject=0;
		}
		
		//and than select the next object
		SelectObject();
	}
	
	//function that select the previous object
	public void SelectPreviousObject()
	{
		//first deselct the current object
		Objects[selectedObject].SetActive(false);
		
		selectedObject--;
		// Wraps before the start to the last object.
		if(selectedObject==-1)
		{
			selectedObject=Objects.Length-1;
		}
		
		//and than select the previous object
		SelectObject();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
