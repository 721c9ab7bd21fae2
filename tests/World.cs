using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part: builds in code the objects, names, tags and components that a scene holds.
/// The main camera stands at the origin, so a click at (x, y) lands on the world's (x, y).
/// </summary>
static class World
{
    /// <summary>An empty world, with the game's counters zeroed by its own count_reset.</summary>
    public static void New()
    {
        Host.Reset();
        Make("reset").AddComponent<count_reset>();
        Host.Step();
        Host.Reset();
    }

    public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static Text Line(string name, bool shown = false)
    {
        Text text = Make(name).AddComponent<Text>();
        text.enabled = shown;
        return text;
    }

    public static Image Picture(string name, bool shown = false)
    {
        Image image = Make(name).AddComponent<Image>();
        image.enabled = shown;
        return image;
    }

    /// <summary>A line of dialogue: hidden, its TextController disabled.</summary>
    public static Text Serif(string name)
    {
        Text text = Line(name);
        text.gameObject.AddComponent<TextController>().enabled = false;
        return text;
    }

    /// <summary>An item popup, 2D at (x, 0).</summary>
    public static Canvas Popup(string name, float x, bool open, string tag = "ItemPopup")
    {
        GameObject go = Make(name, x, 0, 0, tag);
        go.AddComponent<Canvas>().enabled = open;
        go.AddComponent<BoxCollider2D>().enabled = open;
        return go.GetComponent<Canvas>();
    }

    /// <summary>Clips of one second; the first is the default clip.</summary>
    public static Animation Clips(GameObject go, params string[] names)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach (string name in names)
        {
            AnimationClip clip = new AnimationClip();
            clip.name = name;
            clip.length = 1;
            animation.AddClip(clip, name);
            if (animation.clip == null)
                animation.clip = clip;
        }
        return animation;
    }

    public static AudioClip Sound(string name)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    public static GameObject MainCamera()
    {
        GameObject go = Make("MainCamera", 0, 0, 0, "MainCamera");
        go.AddComponent<Camera>();
        return go;
    }

    /// <summary>The player: FPSController with its controller, a body and the shake clip.</summary>
    public static GameObject Player(float x, float y, float z)
    {
        GameObject go = Make("FPSController", x, y, z, "Player");
        go.AddComponent<BoxCollider>();
        go.AddComponent<FirstPersonController>();
        Clips(go, "shake");
        return go;
    }

    /// <summary>A 3D object to click on, at (x, 0, 5).</summary>
    public static GameObject Thing(string name, float x, string tag = "Untagged", bool mesh = false)
    {
        GameObject go = Make(name, x, 0, 5, tag);
        go.AddComponent<Renderer>();
        if (mesh)
            go.AddComponent<MeshCollider>();
        else
            go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>A left click on the world's (x, y), then one frame for what it started.</summary>
    public static void ClickAt(float x, float y)
    {
        Host.Click(Screen.width / 2f + x * 100, Screen.height / 2f + y * 100);
        Host.Step();
        Host.Step();
    }

    /// <summary>Sets a private serialized field, as the editor does.</summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }
}
