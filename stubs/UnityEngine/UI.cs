// Stands in for the Unity engine's UI components, and for the namespaces that the scripts name in
// using lines only.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Advertisements
{
}

namespace UnityEngine.SceneManagement
{
}
