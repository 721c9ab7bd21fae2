using UnityEngine;

public class SceneChange : MonoBehaviour
{

	public string nextSceneName;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

		// BtnClick must be defined as an input axis, or GetButtonDown throws.
		if (Input.GetButtonDown("BtnClick"))
		{
			Application.LoadLevel(nextSceneName);
		}
	}
}
