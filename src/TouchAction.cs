/*
 * On each left click, casts a ray from the main camera through the mouse and reacts to the first
 * 3D collider hit, by its name or tag: picking up items, opening doors and drawers, or showing a
 * notice. Pickups hide the object, play the hasami clip, show the matching item popup, send
 * stop_Control to fps and hide the cursor. Clicking a tagged popup in TouchAction2D sends
 * start_Control and shows the cursor again. Counted items are reported to i_Count through
 * SendMessage. The checks are separate ifs, so one hit can match several branches.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchAction : MonoBehaviour
{

    /// <summary>
    /// Receives OpenDoor when the Goshintai item is picked up.
    /// </summary>
    public GameObject StartObj;
    public GameObject Door1;
    public GameObject jinjya;
    /// <summary>
    /// Counter object; its Text is shown, and it receives ItemCount plus a per-item message on each
    /// counted pickup.
    /// </summary>
    public Collection_count i_Count;
    public Canvas nothing;
    public AudioClip kishimi;
    public AudioClip husuma;
    public AudioClip hasami;
    /// <summary>
    /// Fetched again in each branch before use, so it is set only once some branch has matched.
    /// </summary>
    AudioSource audioSource;
    public GameObject fps;



    // Update is called once per frame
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

                if (obj.name == "Goshintai")
                {

                    // Unlike the other pickups, this disables the renderer and collider of the
                    // object holding this script, not those of the hit object.
                    this.GetComponent<Renderer>().enabled = false;
                    this.GetComponent<BoxCollider>().enabled = false;
                    audioSource=gameObject.GetComponent<AudioSource>();
                    audioSource.clip=hasami;
                    audioSource.Play();

                    StartObj.SendMessage("OpenDoor");
                    i_Count.GetComponent<Text>().enabled = true;
                    i_Count.SendMessage("ItemCount");
                    // Comp8 is sent right after ItemCount, so this pickup reaches i_Count the same
                    // way a Comp-tagged object named Comp8 would.
                    i_Count.SendMessage("Comp8");

                    if (GameObject.Find("Count_icon").GetComponent<Image>().enabled == false)
                    {
                        GameObject.Find("Count_icon").GetComponent<Image>().enabled = true;
                    }
                    
                    // The popup needs its BoxCollider2D enabled as well as its Canvas, so that
                    // TouchAction2D's OverlapPoint can hit it and close it.
                    GameObject.Find("ItemPopup").GetComponent<Canvas>().enabled = true;
                    GameObject.Find("ItemPopup").GetComponent<BoxCollider2D>().enabled = true;

                    fps.SendMessage("stop_Control");

                    UnityEngine.Cursor.visible = false;


                }
                // Key and syringe pickups are not counted; they only turn on their inventory icon
                // and show their own popup.
                if (obj.name == "Key_obj")
                {
                    GameObject.Find("Key_obj").GetComponent<Renderer>().enabled = false;
                    GameObject.Find("Key_obj").GetComponent<BoxCollider>().enabled = false;
                    audioSource=gameObject.GetComponent<AudioSource>();
                    audioSource.clip=hasami;
                    audioSource.Play();
                    GameObject.Find("Key_on").GetComponent<Image>().enabled = true;
                    GameObject.Find("ItemPopup_key").GetComponent<Canvas>().enabled = true;
                    GameObject.Find("ItemPopup_key").GetComponent<BoxCollider2D>().enabled = true;

                    fps.SendMessage("stop_Control");

                    UnityEngine.Cursor.visible = false;



                }
                if (obj.name == "Syringe_obj")
                {
                    GameObject.Find("Syringe_obj").GetComponent<Renderer>().enabled = false;
                    GameObject.Find("Syringe_obj").GetComponent<BoxCollider>().enabled = false;
                    audioSource=gameObject.GetComponent<AudioSource>();
                    audioSource.clip=hasami;
                    audioSource.Play();
                    GameObject.Find("Syringe_on").GetComponent<Image>().enabled = true;
                    GameObject.Find("ItemPopup_syringe").GetComponent<Canvas>().enabled = true;
                    GameObject.Find("ItemPopup_syringe").GetComponent<BoxCollider2D>().enabled = true;

                    fps.SendMessage("stop_Control");
                    
                    UnityEngine.Cursor.visible = false;


                }


            
                // Comp-tagged items derive every lookup from the hit name. For example, an object
                // named Comp3 sends Comp3 to i_Count and opens ItemPopup_Comp3, which must exist
                // or Find returns null.
                if (obj.tag == "Comp")
                {

                    // Find by name returns the first active object with that name, so this is the
                    // hit object only if names are unique.
                    GameObject.Find(obj.name).GetComponent<Renderer>().enabled = false;
                    GameObject.Find(obj.name).GetComponent<BoxCollider>().enabled = false;
                    audioSource=gameObject.GetComponent<AudioSource>();
                    audioSource.clip=hasami;
                    audioSource.Play();
                    i_Count.GetComponent<Text>().enabled = true;
                    i_Count.SendMessage("ItemCount");
                    i_Count.SendMessage(obj.name);

                    if (GameObject.Find("Count_icon").GetComponent<Image>().enabled == false)
                    {
                        GameObject.Find("Count_icon").GetComponent<Image>().enabled = true;
                    }
                    GameObject.Find("ItemPopup_" + obj.name).GetComponent<Canvas>().enabled = true;
                    GameObject.Find("ItemPopup_" + obj.name).GetComponent<BoxCollider2D>().enabled = true;
                    
                    fps.SendMessage("stop_Control");

                    UnityEngine.Cursor.visible = false;

                }


           

                if (obj.name == "jinjya_door_both")
                {
                    jinjya.SendMessage("DoorObjOpn");
                }


                // Plays the animation clip that has the object's own name, then disables its
                // collider so the door opens only once.
                if (obj.name == "office_door")
                {

                    GameObject.Find(obj.name).GetComponent<Animation>().Play(obj.name);
                    audioSource=gameObject.GetComponent<AudioSource>();
                    audioSource.clip=husuma;
                    audioSource.Play();
                    GameObject.Find(obj.name).GetComponent<BoxCollider>().enabled = false;
                }
               
                
                

                // TouchObj and TouchObj2 differ in clip and in which collider is turned off:
                // BoxCollider with kishimi, MeshCollider with husuma.
                if (obj.tag == "TouchObj")
                {
                    GameObject.Find(obj.name).GetComponent<Animation>().Play(obj.name);
                    audioSource=gameObject.GetComponent<AudioSource>();
                    audioSource.clip=kishimi;
                    audioSource.Play();
                    GameObject.Find(obj.name).GetComponent<BoxCollider>().enabled = false;
                }
                if (obj.tag == "TouchObj2")
                {
                    GameObject.Find(obj.name).GetComponent<Animation>().Play(obj.name);
                    audioSource=gameObject.GetComponent<AudioSource>();
                    audioSource.clip=husuma;
                    audioSource.Play();
                    GameObject.Find(obj.name).GetComponent<MeshCollider>().enabled = false;
                }
                // chest_dwaw reacts to the same tag by animating the root object; here the
                // drawer's own same-named clip plays and its MeshCollider is disabled.
                if (obj.tag == "chest_drawer_l")
                {
                    GameObject.Find(obj.name).GetComponent<Animation>().Play(obj.name);
                    audioSource=gameObject.GetComponent<AudioSource>();
                    audioSource.clip=husuma;
                    audioSource.Play();
                    GameObject.Find(obj.name).GetComponent<MeshCollider>().enabled = false;
                }
                // Any Nothing-tagged hit shows the canvas named Nothing and sends close to the
                // nothing canvas.
                if (obj.tag == "Nothing")
                {
                    GameObject.Find("Nothing").GetComponent<Canvas>().enabled = true;
                    nothing.SendMessage("close");
                }



                Debug.Log(obj.name);
                Debug.Log(obj.tag);
            }
        }

    }
}
