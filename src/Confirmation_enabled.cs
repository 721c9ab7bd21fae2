/*
 * When the scene starts, hides this object's button and image, plus the Yes, No and Text labels
 * found by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Confirmation_enabled : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		GetComponent<Button>().enabled = false;
        GetComponent<Image>().enabled = false;
        GameObject.Find("Yes").GetComponent<Text>().enabled = false;
        GameObject.Find("No").GetComponent<Text>().enabled = false;
        GameObject.Find("Text").GetComponent<Text>().enabled = false;
	}
	
}
