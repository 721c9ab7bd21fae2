/*
 * DoorObjOpn plays Anim1 with the kishimi clip and then turns off the box collider. It relies on
 * Start having already cached the Animation and AudioSource.
 */
using UnityEngine;

public class DoorObj_open : MonoBehaviour {
    //アニメーション

    private Animation _anim;
    public AudioClip kishimi;
    AudioSource audioSource;

    


    // Use this for initialization
	void Start () {
        //コンポーネント取得
        _anim = GetComponent<Animation>();
        audioSource = gameObject.GetComponent<AudioSource>();
        

    }
	
	 void DoorObjOpn() {

            _anim.Play("Anim1");
             audioSource.clip = kishimi;
        audioSource.Play();
        GetComponent<BoxCollider>().enabled = false;
     }


         
   }
