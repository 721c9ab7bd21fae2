using UnityEngine;

public class Total_clear_time : MonoBehaviour {

    /// <summary>
    /// Static, so it keeps counting across scene loads until count_reset zeroes it. It uses scaled
    /// time, so it stops while timeScale is 0.
    /// </summary>
    public static float total_timer = 0;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        total_timer += Time.deltaTime;
	}

}
