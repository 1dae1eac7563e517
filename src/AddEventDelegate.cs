using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アニメーションイベントからコールバックを呼ぶ
/// 
/// Sits on the object of the Animator; the clip's animation event sends "Execute".
/// </summary>
public class AddEventDelegate : MonoBehaviour
{
    private List<EventDelegate.Callback> events = new List<EventDelegate.Callback>();

    public void AddEvent(EventDelegate.Callback callback)
    {
        events.Add(callback);
    }

    /// <summary>
    /// 登録したイベントを実行する
    /// </summary>
    public void Execute()
    {
        new List<EventDelegate.Callback>(events).ForEach(callback => callback());
    }
}
