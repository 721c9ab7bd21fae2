using UnityEngine;

/// <summary>
/// Sizes an orthographic camera so that the 1280x720 reference area stays fully visible on any
/// aspect ratio.
/// </summary>
public class ScreenFit : MonoBehaviour 
{
	private float AspectW = 16;	// アスペクト比（横）
	private float AspectH = 9;	// アスペクト比（縦）
	
	private float LocalW = 1280;	// 基準解像度（横）※Canvasの解像度と合わせる
	private float LocalH = 720;	// 基準解像度（縦）※Canvasの解像度と合わせる
	
	/// <summary>
	/// Runs in Awake so the camera is sized before any Start uses it.
	/// </summary>
	void Awake()
	{
        Fit();
	}

	// Use this for initialization
	void Start ()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Fit()
    {
        float screenW = Screen.width;
        float screenH = Screen.height;
        
        float localAspect = AspectW / AspectH;
        float screenAspect = screenW / screenH;

        float localHeight = LocalH;

        // Screens at 16:9 or wider keep the reference height. Narrower screens keep the reference
        // width and grow the height.
        if (screenAspect < localAspect)
		{
            // Example for a 1024x768 screen: widthAtLocalH 960, missingWidth 320, missingRatio
            // 0.333, giving 960. That is 1280*768/1024.
            float widthAtLocalH = LocalH * Screen.width / Screen.height;
            float missingWidth = LocalW - widthAtLocalH;
            float missingRatio = missingWidth / widthAtLocalH;
            localHeight = LocalH + LocalH * missingRatio;

        }
        
        // orthographicSize is half the view height in world units, so 960 becomes 4.8.
        GetComponent<Camera>().orthographicSize=localHeight/100/2;
    }
}
