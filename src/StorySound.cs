/*
 * Plays the story clip eight seconds in, then six seconds later loads the next scene in the
 * background with a percentage readout. The scene activates five seconds after loading reaches
 * 0.9. Start hides the loading image and text, and LoadScene shows them again while loading is
 * under way.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StorySound : MonoBehaviour {
	public AudioClip audioClip;
	AudioSource audioSource;
	public string nextSceneName;
	public Text loadingText;

	void Start () 
	{
		StartCoroutine("SoundPlay");
		audioSource=gameObject.GetComponent<AudioSource>();
		audioSource.clip=audioClip;
		GameObject.Find("Load_img").GetComponent<Image>().enabled=false;
		GameObject.Find("Load_text").GetComponent<Text>().enabled=false;
	}
	
	IEnumerator SoundPlay()
	{
		yield return new WaitForSeconds( 8.0f );
		audioSource.Play();
		yield return new WaitForSeconds( 6.0f );
		


		StartCoroutine("LoadScene");

	}

	IEnumerator LoadScene()
	{
		AsyncOperation async=Application.LoadLevelAsync(nextSceneName);
		// With activation held back, progress stops at 0.9, so the loop waits for 0.9 rather than
		// 1. For example, progress 0.45 shows "Loading... 45%".
		async.allowSceneActivation=false;
		
		while (async.progress<0.9f)
		{
			Debug.Log(async.progress);
			
			GameObject.Find("Load_img").GetComponent<Image>().enabled=true;
			GameObject.Find("Load_text").GetComponent<Text>().enabled=true;
			loadingText.text="Loading... "+(async.progress*100.0f).ToString("F0")+"%";
			yield return new WaitForEndOfFrame();
	
		}
		
		Debug.Log("Scene Loaded");
		loadingText.text="100%";

		yield return new WaitForSeconds(5.0f);
		async.allowSceneActivation = true;
	}


}
