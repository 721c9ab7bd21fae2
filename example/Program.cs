using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part for the game's first scene: makes the Splash object, steps frames through the
/// engine stand-in and prints what happens until the Title scene is loaded.
/// </summary>
class Program
{
    static void Main()
    {
        new GameObject("Splash").AddComponent<Splash>();
        System.Console.WriteLine("Splash scene built");
        int shown = 0;
        while (SceneManager.loadedSceneName == null)
        {
            Host.Step();
            if ((int)Time.time > shown)
                System.Console.WriteLine(++shown + " s: splash showing");
        }
        System.Console.WriteLine(Time.time.ToString("F2") + " s: scene " + SceneManager.loadedSceneName + " loaded");
    }
}
