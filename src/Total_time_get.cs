/*
 * Formats the accumulated total clear time, in seconds, as hours:minutes:seconds on this object's
 * Text.
 */
using UnityEngine;
using UnityEngine.UI;
public class Total_time_get : MonoBehaviour
{
   
	// Use this for initialization
	void Start ()
    {
        

        float sec = Total_clear_time.total_timer % 60;                            //秒
        // This overwrites the shared timer with whole minutes. For 3725.5 seconds: sec 5.5 and
        // timer 62, then min 2 and hour 1, giving "1:02:05.5".
        Total_clear_time.total_timer = (Total_clear_time.total_timer - sec) / 60; //経過時間から秒をひく

        float min = Total_clear_time.total_timer % 60;                            //min
        float hour = (Total_clear_time.total_timer - min) / 60;                //時間を求める
        string str = System.String.Format("{0}:{1}{2}:{3}{4}", hour, min < 10 ? "0" : "", min, sec < 10 ? "0" : "", sec); //結合

        this.GetComponent<Text>().text = str;                                  
    }
}
