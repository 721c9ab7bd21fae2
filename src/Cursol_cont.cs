using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unlocks the cursor and keeps it visible every frame, overriding any other script that locks
/// it.
/// </summary>
public class Cursol_cont : MonoBehaviour {

	CursorLockMode wantedMode = CursorLockMode.None;
	// Use this for initialization
	void Start () {

		UnityEngine.Cursor.lockState = wantedMode;
	}
	
	// Update is called once per frame
	void Update () {

		UnityEngine.Cursor.lockState = wantedMode = CursorLockMode.None;
		UnityEngine.Cursor.visible = true;
	
	}
}
