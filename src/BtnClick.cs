/*
 * Runs menu buttons. Click plays a sound and starts a coroutine that loads nextSceneName in the
 * background while showing a loading image and a percentage text. Click2 and Click3 show and hide
 * a confirmation panel built from scene objects found by name. Start assigns the clip and hides
 * Load_img and Load_text, so it has to run before the coroutine reveals them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BtnClick : MonoBehaviour {

	
	
	public AudioClip audioClip;
	public string nextSceneName;
	private AudioSource audioSource;
	public Text loadingText;
	
	// Use this for initialization
	void Start () 
	{
		audioSource = gameObject.GetComponent<AudioSource>();
		audioSource.clip = audioClip;
		
		
		// オブジェクトを非表示
		GameObject.Find("Load_img").GetComponent<Image>().enabled = false;
		GameObject.Find("Load_text").GetComponent<Text>().enabled = false;
	}
	
	public void Click()
	{
		
		audioSource.Play();
		StartCoroutine("LoadScene");
	}
	
	IEnumerator LoadScene()
	{
		AsyncOperation async = Application.LoadLevelAsync(nextSceneName);
		// Holding activation keeps the new scene from replacing this one, so the loading text and
		// the two-second pause below can run first.
		async.allowSceneActivation = false;
		
		// While activation is held, Unity's reported progress stops at 0.9, so this loop ends
		// there; a progress of 0.45, for example, shows as Loading... 45%.
		while(async.progress < 0.9f)
		{
			// オブジェクトを表示
			GameObject.Find("Load_img").GetComponent<Image>().enabled = true;
			GameObject.Find("Load_text").GetComponent<Text>().enabled = true;
			
			float progress = async.progress * 100;
			loadingText.text = "Loading... " + progress.ToString("F0") + "%";
			yield return new WaitForEndOfFrame();
		}
		
		Debug.Log("Scene Loaded");
		loadingText.text = "100%";
		yield return new WaitForSeconds(2);
		async.allowSceneActivation = true;
	}

    public void Click2()
    {
        GameObject.Find("Panel").GetComponent<Image>().enabled = true;
        GameObject.Find("Button").GetComponent<Button>().enabled = true;
        GameObject.Find("Button").GetComponent<Image>().enabled = true;
        GameObject.Find("Close_btn").GetComponent<Button>().enabled = true;
        GameObject.Find("Close_btn").GetComponent<Image>().enabled = true;
        GameObject.Find("Yes").GetComponent<Text>().enabled = true;
        GameObject.Find("No").GetComponent<Text>().enabled = true;
        GameObject.Find("Text").GetComponent<Text>().enabled = true;
    }

    public void Click3()
    {
        GameObject.Find("Panel").GetComponent<Image>().enabled = false;
        GameObject.Find("Button").GetComponent<Button>().enabled = false;
        GameObject.Find("Button").GetComponent<Image>().enabled = false;
        GameObject.Find("Close_btn").GetComponent<Button>().enabled = false;
        GameObject.Find("Close_btn").GetComponent<Image>().enabled = false;
        GameObject.Find("Yes").GetComponent<Text>().enabled = false;
        GameObject.Find("No").GetComponent<Text>().enabled = false;
        GameObject.Find("Text").GetComponent<Text>().enabled = false;
    }
    
}
