using UnityEngine;

/// <summary>
/// Holds a reference only.
/// </summary>
public class GoshintaiGet : MonoBehaviour {

    public GameObject StartObj;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

    }
    

}
