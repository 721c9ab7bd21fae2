/*
 * Click quits the application; the editor ignores this call.
 */
using UnityEngine;

public class CloseBtn : MonoBehaviour {
    public void Click()
    {
        Application.Quit();
    }
}
