// Stand-in for the UI toolkit's UIScrollBar (only held in a field by the code).
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
}
