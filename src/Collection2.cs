/*
 * Hides the renderer and box collider at Start once Collect2 has been counted at least once;
 * otherwise keeps both shown and enabled.
 */
using UnityEngine;

public class Collection2 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	    if(Collection_count.Collect2 >= 1)
        {
            GetComponent<Renderer>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            GetComponent<Renderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = true;
        }
	}

}
