// Stand-in for the UI toolkit's UIGrid: lays its children out in rows of fixed cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    /// <summary>
    /// Children go left to right, starting a new row (downwards) every maxPerLine; 0 = all on one
    /// line.
    /// </summary>
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>
    /// Puts each child (in child order) in its cell: the first at (0,0), x growing right, y
    /// growing down (negative); each child keeps its z.
    /// </summary>
    public void Reposition()
    {
        Transform trans = transform;
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < trans.childCount; ++i)
        {
            Transform child = trans.GetChild(i);
            // Inactive children take no cell.
            if (!child.gameObject.activeSelf) continue;
            children.Add(child);
        }

        for (int i = 0; i < children.Count; ++i)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int across = maxPerLine > 0 ? i / maxPerLine : 0;
            Vector3 pos = children[i].localPosition;
            pos.x = along * cellWidth;
            pos.y = -across * cellHeight;
            children[i].localPosition = pos;
        }
    }
}
