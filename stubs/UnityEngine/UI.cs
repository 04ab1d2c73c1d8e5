// A stand-in for the Unity engine's UI, which these machines lack: Text, Image and Button, with only
// the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;

        /// <summary>
        /// A UI object is made with a RectTransform: new GameObject(name, typeof(RectTransform), ...).
        /// </summary>
        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Button : MonoBehaviour
    {
    }
}
