// Stand-in for UnityEngine.UI's Image: colour and sprite only.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public Sprite sprite { get; set; }

        public void SetNativeSize()
        {
        }
    }
}
