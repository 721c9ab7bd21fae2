/*
 * Draws two IMGUI buttons every frame; pressing one plays the Anim1 or Anim2 clip on the Animation
 * component cached in Start.
 */
using UnityEngine;

public class Animtest : MonoBehaviour {
    
    private Animation _anim;

    // Use this for initialization
    void Start () {
	
        // コンポーネント取得
        _anim = GetComponent<Animation>();

    }

    void OnGUI () {
		
        // Anim1
        if (GUI.Button(new Rect(10, 10, 80, 40), "Anim1"))
        {
            _anim.Play("Anim1");
        }

        // Anim2
        if (GUI.Button(new Rect(10, 50, 80, 40), "Anim2"))
        {
            _anim.Play("Anim2");
        }
    }

}
