/*
 * Shows either the collected view or the placeholder for item 2 on a collection screen, depending
 * on Collection_count.Collect2.
 */
using UnityEngine;
using UnityEngine.UI;

public class item2_not_get : MonoBehaviour {


    // Use this for initialization
    void Start () {
        // Zero means not collected: this Image, ItemName2 and Description2 are hidden, and
        // Noimage2 and NoItemName2 are shown. Any other value does the reverse.
        if (Collection_count.Collect2 == 0)
        {
            GetComponent<Image>().enabled = false;
            GameObject.Find("ItemName2").GetComponent<Text>().enabled = false;
            GameObject.Find("Description2").GetComponent<Text>().enabled = false;
            GameObject.Find("Noimage2").GetComponent<Image>().enabled = true;
            GameObject.Find("NoItemName2").GetComponent<Text>().enabled = true;
        }
        else
        {
            GetComponent<Image>().enabled = true;
            GameObject.Find("ItemName2").GetComponent<Text>().enabled = true;
            GameObject.Find("Description2").GetComponent<Text>().enabled = true;
            GameObject.Find("Noimage2").GetComponent<Image>().enabled = false;
            GameObject.Find("NoItemName2").GetComponent<Text>().enabled = false;

        }
    }
}
