/*
 * Hides the canvas at Start; close hides it again one second later through Invoke.
 */
using UnityEngine;

public class Collection_list_popup : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		GetComponent<Canvas> ().enabled = false;
	}
	
	public void close () {
        Invoke("cv_enb" , 1.0f);
	}
    void cv_enb()
    {
        GetComponent<Canvas>().enabled = false;
    }
}
