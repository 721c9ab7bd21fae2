using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the shared collected-item count once, when the scene starts.
/// </summary>
public class Collect_count : MonoBehaviour {
	// Use this for initialization
	void Start () {

		GetComponent<Text> ().text = Collection_count.Collect_Count.ToString ();
	
	}
}
