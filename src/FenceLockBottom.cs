/*
 * Lets the player drag obj along x only between two child transforms of target. OnObj starts a
 * drag and records the grab offset, DragObj moves obj while dragging, and ReleaseObj ends the
 * drag. Reaching or passing the second child's x hides obj and sets the session flag 下のロック解除.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST17のフェンスの下のロック外します
/// </summary>
public class FenceLockBottom : MonoBehaviour
{
	[SerializeField]
	private GameObject obj;
	[SerializeField]
	private GameObject target;
	Vector3 tappoint;
	Vector3 offset;//拾う位置と、物体の位置の幅
	bool isdrag;
	List<Transform> targets = new List<Transform>();
	
	void Start()
	{
		// Targets are filled once here; DragObj reads index 0 as the upper x limit and index 1 as
		// the lower, unlocking limit.
		var targettrans = target.GetAllChildren<Transform>(true);
		for (int i = 0; i < targettrans.Count; i++)
		{
			targets.Add(targettrans[i]);
		}
	}

    public void OnObj()
    {
		if(isdrag)
			return;
		tappoint = InputEventTrigger.BgTapPoint;
        // タッチ判定が変動しないように固定の位置を参照
        offset = obj.transform.position - tappoint;
		isdrag = true;
    }
	
	
	public void DragObj()
	{
		if(!isdrag)
			return;
        // ドラッグの位置にオフセットを加える
        Vector3 currentPos = obj.transform.position;
        Vector3 tappos = InputEventTrigger.BgTapPoint + offset;

		tappos.z = currentPos.z;
		tappos.y = currentPos.y;
		// Example: with targets[0] at x 2 and pointer plus offset at x 3, obj stops at x 2 and
		// stays locked.
		if(tappos.x >= targets[0].position.x)
		{
			tappos.x = targets[0].position.x;
		}else if(tappos.x <= targets[1].position.x)
		{
			tappos.x = targets[1].position.x;
			obj.SetActive(false);
			Session.SetBoolean("下のロック解除", true);
		}
		//ドラッグしてる物体の移動処理
		obj.transform.position = tappos;
	}
	
	/// <summary>
	/// スライド完了の際にドラッグできるかをfalseにする
	/// </summary>
	public void ReleaseObj()
	{
		isdrag = false;
	}

}
