/*
 * Closes the item popups that TouchAction opens when the player clicks them: the click point is
 * converted to world space and tested against 2D colliders. A tagged popup hides itself, starts
 * its matching Serif_ text, sends start_Control to fps and shows the cursor again. The popup named
 * ItemPopup instead moves and turns the player, sends Yakushin, plays the boss music and shakes
 * the controller two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TouchAction2D : MonoBehaviour {

    public Canvas PopUp;
    public GameObject fps;
    public GameObject fps_Chara;
    AudioSource audioSource;
    public AudioClip boss_bgm;

    void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // OverlapPoint takes a Vector2, so only the x and y of this point are tested.
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            //Rayが当たったら、と言う条件
            
            Collider2D collision = Physics2D.OverlapPoint(point);
            
            if (collision)
            {
                //当たったオブジェクトの名前を取得
                GameObject obj = collision.transform.gameObject;
                if (obj.tag == "ItemPopup")
                {
                    GameObject.Find(obj.name).GetComponent<Canvas>().enabled = false;
                    GameObject.Find(obj.name).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("Serif_" + obj.name).GetComponent<TextController>().enabled = true;
                    
                    fps.SendMessage("start_Control");

                    UnityEngine.Cursor.visible = true;



                }
                // If ItemPopup also carries the ItemPopup tag, both branches run; this branch by
                // itself neither sends start_Control nor restores the cursor.
                if (obj.name == "ItemPopup")
                {
                    GameObject.Find("ItemPopup").GetComponent<Canvas>().enabled = false;
                    GameObject.Find("ItemPopup").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("Serif_ItemPopup").GetComponent<TextController>().enabled = true;



                    fps.transform.position = new Vector3(463, 29, 196);
                    fps.transform.rotation = Quaternion.Euler(360, 90, 0);

                    fps_Chara.GetComponent<Camera>().transform.rotation = Quaternion.Euler(360, 90, 0);

                    PopUp.SendMessage("Yakushin");

                    audioSource = gameObject.GetComponent<AudioSource>();
                    audioSource.clip = boss_bgm;
                    audioSource.Play();

                    Invoke("shake", 2f);



                }




                Debug.Log(obj.name);
            }
        }
    }

    void shake()
    {
        GameObject.Find("FPSController").GetComponent<Animation>().Play("shake");


    }
}
