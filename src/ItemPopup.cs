/*
 * Hides its canvas and 2D collider at Start. Yakushin activates the yakushin object. Six seconds
 * later, Free sends start_Control to fps and sets its pose, and two seconds after that,
 * Loop_Trigger sends Move to yakushin.
 */
using UnityEngine;

public class ItemPopup : MonoBehaviour {
    public GameObject yakushin;
    public GameObject fps;
    public GameObject fps_Chara;
    // Use this for initialization
    void Start () {
		GetComponent<Canvas> ().enabled = false;
		GetComponent<BoxCollider2D> ().enabled = false;
	}
    void Yakushin()
    {        
        yakushin.gameObject.SetActive(true);        
        Invoke("Free", 6.0f);
    }
    void Free()
    {
        fps.SendMessage("start_Control");
        fps.transform.position = new Vector3(463f, 29f, 196f);
        fps.transform.rotation = Quaternion.Euler(360, 90, 0);
        fps_Chara.GetComponent<Camera>().transform.rotation = Quaternion.Euler(360, 90, 0);
        Invoke("Loop_Trigger", 2.0f);
    }
    void Loop_Trigger()
    {
        yakushin.SendMessage("Move");
    }
}
