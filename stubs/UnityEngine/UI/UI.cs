// Stand-in for the Unity engine's UI, which these machines lack: the widgets that the game calls.
namespace UnityEngine.UI
{
    public class Image : Behaviour { }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
