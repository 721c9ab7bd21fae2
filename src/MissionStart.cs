/*
 * Four seconds after the scene starts, hides the mission_img image and enables the Serif1 text
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionStart : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		Invoke("Mission", 4.0f);
    }

    void Mission()
    {
        GameObject.Find("mission_img").GetComponent<Image>().enabled = false;
        GameObject.Find("Serif1").GetComponent<TextController>().enabled = true;
    }
}
