using UnityEngine;

/// <summary>
/// The material's main texture must be a MovieTexture, or the cast in Start throws.
/// </summary>
public class gameover_texture : MonoBehaviour {

    public MovieTexture movTexture;
	// Use this for initialization
	void Start ()
    {
        ((MovieTexture)GetComponent<Renderer>().material.mainTexture).Play(); //ムービーを再生
        ((MovieTexture)GetComponent<Renderer>().material.mainTexture).loop = false;
        
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
}
