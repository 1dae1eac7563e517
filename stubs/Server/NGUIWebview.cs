// Stand-in for the game's in-app web view (the hint page): nothing is opened. Init builds the page
// address it would open, the scene's relative page path with getdatas as its query string;
// Show / Hide only switch ViewStat.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class NGUIWebview : MonoBehaviour
{
    /// <summary>
    /// One query pair of the page address.
    /// </summary>
    public class GetDataObj
    {
        public string key;
        public string value;

        public GetDataObj(ActTransmission.GetData data)
        {
            key = data.key;
            value = data.value;
        }
    }

    /// <summary>
    /// Relative page path set by the scene, e.g. "hint/index.php" (no host).
    /// </summary>
    [SerializeField]
    string pageurl = string.Empty;

    public List<GetDataObj> getdatas = new List<GetDataObj>();

    /// <summary>
    /// True while the view is shown.
    /// </summary>
    public bool ViewStat { get; private set; }

    /// <summary>
    /// The page address built by the last Init, e.g. "hint/index.php?os=android&amp;stage=3".
    /// </summary>
    public string GetURL { get; private set; }

    /// <summary>
    /// Builds the page address from pageurl and getdatas (keys and values escaped).
    /// </summary>
    public void Init()
    {
        StringBuilder url = new StringBuilder(pageurl);
        for (int i = 0; i < getdatas.Count; ++i)
        {
            url.Append(i == 0 ? '?' : '&');
            url.Append(System.Uri.EscapeDataString(getdatas[i].key));
            url.Append('=');
            url.Append(System.Uri.EscapeDataString(getdatas[i].value ?? string.Empty));
        }
        GetURL = url.ToString();
    }

    public void Show()
    {
        ViewStat = true;
    }

    public void Hide()
    {
        ViewStat = false;
    }
}
