using UnityEngine;

/// <summary>
/// Shows the splash for three seconds, then loads Title.
/// </summary>
public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// Invoke finds LoadScene by its string name.
		Invoke("LoadScene",3.0f);
	}
	
	void LoadScene()
	{
		Application.LoadLevelAsync("Title");
	}
}
