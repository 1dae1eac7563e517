/*
 * Copies copybase's text into label on the first frame they differ, then disables itself; while
 * either is unassigned or the texts match, it keeps checking each frame.
 */
using UnityEngine;

/// <summary>
/// ラベルを他のラベルからコピーしてくる処理
/// </summary>
public class UILabelCopy : MonoBehaviour
{
    [SerializeField]
    private UILabel label;

    [SerializeField]
    private UILabel copybase;

    private void Update()
    {
        if (this.label != null &&
            this.copybase != null &&
            this.label.text != this.copybase.text)
        {
            this.label.text = this.copybase.text;
            this.enabled = false;
        }
    }
}
