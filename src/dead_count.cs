using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads the count once at Start, so later changes are not shown.
/// </summary>
public class dead_count : MonoBehaviour {

	// Use this for initialization
	void Start () {

        this.GetComponent<Text>().text = Enemy.Dead.ToString();
    }
}
