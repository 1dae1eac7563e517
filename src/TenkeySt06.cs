/*
 * Keypad that appends each tapped key's number and passes the same growing list to st06check. Only
 * PushedKeyClear empties it, so the stage decides when to reset.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST06テンキー。
/// キー(名前が番号)を押した順に溜めて、そのたびに同じリストを渡す。間違えた時はステージがそのリストを消す。
/// </summary>
public class TenkeySt06 : MonoBehaviour
{
	List<int> pushes = new List<int>();
	public St06Check st06check;

	public void Init(St06Check check)
	{
		st06check = check;
	}

	/// <summary>
	/// キータップ時
	/// </summary>
	public void OnKey(GameObject obj)
	{
		// The sound plays before the name is parsed.
		AudioController.Play("door_btn");

		int index = -1;
		int.TryParse(obj.name, out index);
		if (index == -1)
			return;

		pushes.Add(index);
		// 答え合わせ
		if (st06check != null)
		{
			st06check.Invoke(pushes);
		}
	}

	/// <summary>
	/// 入力キーの初期化
	/// </summary>
	public void PushedKeyClear()
	{
		pushes.Clear();
	}
}
