using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拡張メソッド
/// </summary>
public static class MyExtention
{
    /// <summary>
    /// リストの比較: equal when both have the same length and the same elements in the same
    /// order.
    /// </summary>
    public static bool ListEqual<T>(this List<T> list, List<T> other)
    {
        if (list.Count != other.Count) return false;
        var comparer = EqualityComparer<T>.Default;
        for (int i = 0; i < list.Count; i++)
        {
            if (!comparer.Equals(list[i], other[i])) return false;
        }
        return true;
    }

    /// <summary>
    /// 子孫（自分は含まない）から T を全て取得する.
    /// Every descendant below, depth first in hierarchy order (a child, then its own children,
    /// then the next child). With includeInactive false, inactive objects and what is below them
    /// are skipped.
    /// </summary>
    public static List<T> GetAllChildren<T>(this Transform self, bool includeInactive) where T : Component
    {
        var list = new List<T>();
        foreach (var component in self.GetComponentsInChildren<T>(includeInactive))
        {
            if (component.transform != self) list.Add(component);
        }
        return list;
    }

    /// <summary>
    /// 子孫（自分は含まない）から T を全て取得する（GameObject 版）
    /// </summary>
    public static List<T> GetAllChildren<T>(this GameObject self, bool includeInactive) where T : Component
    {
        return self.transform.GetAllChildren<T>(includeInactive);
    }

    /// <summary>
    /// コンポーネントの GameObject を表示・非表示にする
    /// </summary>
    public static void SetActive(this Component component, bool value)
    {
        component.gameObject.SetActive(value);
    }

    /// <summary>
    /// スプライトの表示・非表示. value: shown or hidden. With iscolor the object stays active and
    /// only the colour's alpha shows (1) or hides (0) it; otherwise the GameObject is (de)activated.
    /// </summary>
    public static void SetActive(this UIBasicSprite sprite, bool iscolor, bool value)
    {
        if (iscolor)
        {
            Color color = sprite.color;
            color.a = value ? 1f : 0f;
            sprite.color = color;
        }
        else
        {
            sprite.cachedGameObject.SetActive(value);
        }
    }

    /// <summary>
    /// ウィジェットの色を変える
    /// </summary>
    public static void SetColor(this UIWidget widget, Color color)
    {
        widget.color = color;
    }

    /// <summary>
    /// スプライトのアルファだけを変える
    /// </summary>
    public static void SetColor(this SpriteRenderer renderer, float alpha)
    {
        Color color = renderer.color;
        color.a = alpha;
        renderer.color = color;
    }

    /// <summary>
    /// アンカーの位置を更新する: the anchor runs once more (on the next Update it places its
    /// object at its side point moved by pixelOffset, then, with runOnlyOnce, turns itself off
    /// again).
    /// </summary>
    public static void AnchorUpdate(this UIAnchor anchor)
    {
        anchor.enabled = true;
    }
}
