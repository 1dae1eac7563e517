// Stand-in for the UI toolkit's EventDelegate: a callback held in a list (button onClick,
// tweener onFinished) and the helpers that run or fill such lists.
using System.Collections.Generic;

[System.Serializable]
public class EventDelegate
{
    /// <summary>
    /// 引数なしのコールバック.
    /// </summary>
    public delegate void Callback();

    Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    /// <summary>
    /// Runs the callback; false when there is none.
    /// </summary>
    public bool Execute()
    {
        if (callback == null) return false;
        callback();
        return true;
    }

    /// <summary>
    /// Runs every delegate of the list in order. A callback may change the list while it runs
    /// (e.g. SetOnFinished inside onFinished): the walk stops when the list got shorter than the
    /// current index and does not skip the entry that took the place of the one just run.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
            }
            ++i;
        }
    }

    /// <summary>
    /// Clears the list and puts the callback in as its only entry.
    /// </summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        if (callback == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// <summary>
    /// Appends the callback unless the list already holds it.
    /// </summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null) return null;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.callback == callback) return del;
        }
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }
}
