using UnityEngine;

public class DoorCloseKey : MonoBehaviour {

    public GameObject StartObj;

	/// <summary>
	/// Destroys only this component, so the door closes a single time.
	/// </summary>
	void OnTriggerEnter(Collider other) { 
        
            Destroy(this); StartObj.SendMessage("CloseDoor"); 
       
    }

	// Update is called once per frame
	void Update () {


    }

}
