using UnityEngine;

public class ending_play : MonoBehaviour {

    /// <summary>
    /// Finish stops this field, which may be a different texture from the material's main texture
    /// started in Start.
    /// </summary>
    public MovieTexture movTexture;


    // Use this for initialization
    void Start ()
    {
        ((MovieTexture)GetComponent<Renderer>().material.mainTexture).Play(); //ムービーを再生
        ((MovieTexture)GetComponent<Renderer>().material.mainTexture).loop = false;
        // The AudioSource plays alongside the movie.
        GetComponent<AudioSource>().Play();
    }
	
	// Update is called once per frame
	void Update () {
        Invoke("Finish", 24.0f);
    }

    /// <summary>
    /// Called 24 seconds after an Update.
    /// </summary>
    void Finish()
    {
        movTexture.Stop();
    }

}
