using UnityEngine;

/// <summary>
/// Keeps the blocking box off until the door is closed.
/// </summary>
public class ClosedDoorConrlor : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        GetComponent<BoxCollider>().enabled = false;
	}

}
