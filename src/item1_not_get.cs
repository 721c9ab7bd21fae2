/*
 * Shows either the collected view or the placeholder for item 1 on a collection screen, depending
 * on Collection_count.Collect1.
 */
using UnityEngine;
using UnityEngine.UI;

public class item1_not_get : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        // Zero means not collected: this Image, ItemName1 and Description1 are hidden, and
        // Noimage1 and NoItemName1 are shown. Any other value does the reverse.
        if (Collection_count.Collect1 == 0)
        {
            GetComponent<Image>().enabled = false;
            GameObject.Find("ItemName1").GetComponent<Text>().enabled = false;
            GameObject.Find("Description1").GetComponent<Text>().enabled = false;
            GameObject.Find("Noimage1").GetComponent<Image>().enabled = true;
            GameObject.Find("NoItemName1").GetComponent<Text>().enabled = true;
        }
        else
        {
            GetComponent<Image>().enabled = true;
            GameObject.Find("ItemName1").GetComponent<Text>().enabled = true;
            GameObject.Find("Description1").GetComponent<Text>().enabled = true;
            GameObject.Find("Noimage1").GetComponent<Image>().enabled = false;
            GameObject.Find("NoItemName1").GetComponent<Text>().enabled = false;

        }
    }
	
}
