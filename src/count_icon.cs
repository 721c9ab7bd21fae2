using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the count icon only if at least one item has been collected.
/// </summary>
public class count_icon : MonoBehaviour {
	// Use this for initialization
	void Start () {
        if (Collection_count.Collect_Count >= 1)
        {
            GetComponent<Image>().enabled = true;
        }
        else
        {
            GetComponent<Image>().enabled = false;
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
