/*
 * Locks every level button, then unlocks as many as the totalLevels key allows (default 1), and
 * loads the chosen level scene.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {
	
	public GameObject[] locks;
	// Use this for initialization
	void Start () 
	{
		int unlockLevel=PlayerPrefs.GetInt("totalLevels",1);

		for(int i=0;i<10;i++)
		{
			locks[i].SetActive(true);
		}

		// For example, totalLevels 3 unlocks locks 0, 1 and 2.
		for(int i=0;i<unlockLevel;i++)
		{
			locks[i].SetActive(false);
		}
	}
	
	public void LevelButtonClicked(int level)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();

		// Stores the zero-based index that GameCompleteScript.Next advances; index 0 loads Level1.
		PlayerPrefs.SetInt("CurrentLeve1",level);
		GameObject.Find("Loading").GetComponent<UnityEngine.UI.Image>().enabled=true;
		Application.LoadLevel("Level"+(level+1));
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void BackButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel("MainMenu");
	}
}
