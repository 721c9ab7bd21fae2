using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads the count once at Start, so later changes are not shown.
/// </summary>
public class found_count : MonoBehaviour {

	// Use this for initialization
	void Start () {

        this.GetComponent<Text>().text = Enemy.Found.ToString();
    }
}
