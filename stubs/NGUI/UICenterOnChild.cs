// Stand-in for the UI toolkit's UICenterOnChild: centres the scroll view on its nearest child.
// Nothing scrolls here, so the content stays where the scene put it.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public void Recenter()
    {
    }
}
