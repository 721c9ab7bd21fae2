/*
 * Holds static collection counters that outlive scene loads, and rewrites this object's Text with
 * Collect_Count every frame. Start hides the Text while the count is zero or below. ItemCount
 * raises the total and reveals the Book_on image when it reaches exactly 8. Comp1 to Comp8 each
 * raise one per-item counter, which the CollectionN scripts read to hide items already taken.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collection_count : MonoBehaviour {
    public static int Collect_Count = 0;
    [SerializeField]
    private Text countText; //表示側
    public static int Collect1 = 0;
    public static int Collect2 = 0;
    public static int Collect3 = 0;
    public static int Collect4 = 0;
    public static int Collect5 = 0;
    public static int Collect6 = 0;
    public static int Collect7 = 0;
    public static int Collect8 = 0;
	// Use this for initialization
	void Start () {
        if(Collect_Count >= 1)
        {
            GetComponent<Text>().enabled = true;
        }
        else
        {
            GetComponent<Text>().enabled = false;
        }
	}
	
    void Update()
    {
        GetComponent<Text>().text = Collect_Count.ToString();
    }
    void ItemCount()
    {
        Collect_Count++;
        if(Collect_Count == 8)
        {
            GameObject.Find("Book_on").GetComponent<Image>().enabled = true;

        }
    }
    void Comp1()
    {
        Collect1++;
        
    }
    void Comp2()
    {
        Collect2++;
    }
    void Comp3()
    {
        Collect3++;
    }
    void Comp4()
    {
        Collect4++;
    }
    void Comp5()
    {
        Collect5++;
    }
    void Comp6()
    {
        Collect6++;
    }
    void Comp7()
    {
        Collect7++;
    }
    void Comp8()
    {
        Collect8++;
    }

}
