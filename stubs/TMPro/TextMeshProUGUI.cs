// Stand-in for TextMeshPro's TextMeshProUGUI: the text only.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; }
    }
}
