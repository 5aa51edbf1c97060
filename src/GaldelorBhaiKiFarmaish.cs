using UnityEngine;

/// <summary>
/// The level's manager: brings up the game over and level complete panels, which start switched off,
/// and pauses the level; the panels' Home, Next and Restart set the time scale back to 1.
/// </summary>
public class GaldelorBhaiKiFarmaish : MonoBehaviour {

	public GameObject GameOverPanel;
	public GameObject GameCompletePanel;

	public void ShowGameOver()
	{
		Time.timeScale=0;
		GameOverPanel.SetActive(true);
	}

	public void ShowGameComplete()
	{
		Time.timeScale=0;
		GameCompletePanel.SetActive(true);

		// Opens the next level: "CurrentLeve1" is zero-based, so the next level is its index + 2, and
		// there are ten levels.
		int nextLevel=PlayerPrefs.GetInt("CurrentLeve1")+2;
		if(nextLevel>10)
		{
			nextLevel=10;
		}
		if(nextLevel>PlayerPrefs.GetInt("totalLevels",1))
		{
			PlayerPrefs.SetInt("totalLevels",nextLevel);
		}
	}
}
