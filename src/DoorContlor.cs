/*
 * Animates a fence door and switches the blocker colliders around it. CloseDoor plays fence_open
 * in reverse with the close sound and turns on ClosedDoorBox and ClosedDoorBox2, the second as a
 * trigger. One second later, it swaps the Serif1 text for Serif2's TextController. OpenDoor turns
 * those colliders off again and plays the clip forward with the open sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorContlor : MonoBehaviour {

  

    //アニメーション
    private Animation _anim;
    public AudioClip OpenSound;
    public AudioClip CloseSound;
    AudioSource audioSource;
    
//サウンドはコンポーネントアタッチしてなかったらエラーが出る

    // Use this for initialization
	void Start () {
        //コンポーネント取得
        _anim = GetComponent<Animation>();
        audioSource = gameObject.GetComponent<AudioSource>();
    }
	

           

        public void CloseDoor()
            {            
                // Setting the default clip's state to its end with speed -1 makes it run backward
                // from open to closed when fence_open is that clip.
                GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>().clip.length;
                GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = -1;
                _anim.Play("fence_open");
                audioSource.clip = CloseSound;audioSource.Play();
                GameObject.Find("ClosedDoorBox2").GetComponent<Collider>().isTrigger = true;
                GameObject.Find("ClosedDoorBox2").GetComponent<Collider>().enabled = true;
                GameObject.Find("ClosedDoorBox").GetComponent<Collider>().enabled = true;
                Invoke("Serif_switch", 1.0f);
            
            }

        public void OpenDoor()
        {
        GameObject.Find("ClosedDoorBox").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("ClosedDoorBox2").GetComponent<Collider>().isTrigger = false;
        GameObject.Find("ClosedDoorBox2").GetComponent<Collider>().enabled = false;
            audioSource.clip = OpenSound; audioSource.Play();
            // Time 0 with speed 1 undoes the reverse setup that CloseDoor leaves behind.
            GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = 0;
            GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 1;
                _anim.Play("fence_open");                
                        
                   
        }
    public void Serif_switch()
    {
        GameObject.Find("Serif1").GetComponent<Text>().enabled = false;
        GameObject.Find("Serif2").GetComponent<TextController>().enabled = true;
    }

}
