using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides this object's Image when the scene starts.
/// </summary>
public class UI_img_enabled : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        GetComponent<Image>().enabled = false;

    }
	
}
