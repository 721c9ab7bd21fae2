using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of dialogue. Its object's Text holds the line and starts hidden; the line shows once
/// this component, which starts disabled, is enabled.
/// </summary>
public class TextController : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GetComponent<Text>().enabled = true;
	}
}
