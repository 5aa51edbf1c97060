using UnityEngine;

/// <summary>
/// Any collision at all with this object ends the game; the other collider is not checked.
/// </summary>
public class OnHurdleHit : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision other)
	{
	// Needs a GaldelorBhaiKiFarmaish in the scene.
	GaldelorBhaiKiFarmaish galdelorBhaiKiFarmaish =	FindObjectOfType(typeof(GaldelorBhaiKiFarmaish)) as GaldelorBhaiKiFarmaish;
	galdelorBhaiKiFarmaish.ShowGameOver();
	}
}
