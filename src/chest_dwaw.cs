/*
 * Toggles a chest drawer on each left click whose raycast hits a collider tagged chest_drawer_l.
 * It plays the root object's chest_drawer_l clip forward to open and backward to close, with the
 * husuma sound.
 */
using UnityEngine;

public class chest_dwaw : MonoBehaviour {

    /// <summary>
    /// There is one flag per component, so every tagged drawer this script reacts to shares a
    /// single open/closed state; it starts false, so the first click opens.
    /// </summary>
    bool open_flag;
    public AudioClip husuma;
    AudioSource audioSource;
    GameObject _parent;

    void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //レイを飛ばすための取得

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            //レイがオブジェクトに当たったかの判定

            RaycastHit hit = new RaycastHit();

            if (Physics.Raycast(ray, out hit))
            {

                //当たったオブジェクトの取得

                GameObject obj = hit.collider.gameObject;

                // transform.root is the top of the hit object's hierarchy, and Find by its name
                // locates the object that holds the Animation.
                _parent = obj.transform.root.gameObject;

                if (obj.tag == "chest_drawer_l")
                {
                    if (!open_flag)
                    {
                       
                        Debug.Log("Parent:" + _parent.name);
                        GameObject.Find(_parent.name).GetComponent<Animation>()["chest_drawer_l"].speed = 1.0f;
                        GameObject.Find(_parent.name).GetComponent<Animation>().Play("chest_drawer_l");
                        audioSource=gameObject.GetComponent<AudioSource>();
                        audioSource.clip=husuma;
                        audioSource.Play();

                        open_flag = true;
                    }
                    else
                    {
                        Debug.Log("Parent:" + _parent.name);
                        // Reverse play starts from the clip's end: time is set to length and speed
                        // to -1, so the drawer slides back to its starting pose.
                        GameObject.Find(_parent.name).GetComponent<Animation>()["chest_drawer_l"].time = GameObject.Find(_parent.name).GetComponent<Animation>()["chest_drawer_l"].length;
                        GameObject.Find(_parent.name).GetComponent<Animation>()["chest_drawer_l"].speed = -1.0f;
                        GameObject.Find(_parent.name).GetComponent<Animation>().Play("chest_drawer_l");
                        audioSource=gameObject.GetComponent<AudioSource>();
                        audioSource.clip=husuma;
                        audioSource.Play();
                        open_flag = false;
                    }
                }
            }
        }

    }
}
