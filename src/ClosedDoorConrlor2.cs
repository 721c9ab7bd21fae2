/*
 * Starts with its box collider solid and off. When a trigger is entered, it hides the Serif2 text
 * and enables Serif3's TextController.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClosedDoorConrlor2 : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
		GetComponent<Collider>().isTrigger = false;
        GetComponent<BoxCollider>().enabled = false;
	}
	
    void OnTriggerEnter(Collider other)
    {
        GameObject.Find("Serif2").GetComponent<Text>().enabled = false;
        GameObject.Find("Serif3").GetComponent<TextController>().enabled = true;
    }

}
