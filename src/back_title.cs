using UnityEngine;

public class back_title : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        // Moves to the Result scene after 25 seconds unless GoStart is called earlier.
        Invoke("GoStart", 25.0f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void GoStart()
    {
        Application.LoadLevelAsync("Result");


    }
}
