// Stand-in for the Unity engine's UI module (UnityEngine.UI), written for this project: state only,
// nothing is drawn.
namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text { get; set; }
    }

    public sealed class Image : Behaviour
    {
    }

    public sealed class Button : Behaviour
    {
    }
}
