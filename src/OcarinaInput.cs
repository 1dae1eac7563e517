using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST04 オカリナの入力（アイテムのアップ画面）。
/// 穴(名前が音の番号)をタップした順に溜めて、そのたびに同じリストを渡す。
/// 間違えた時はステージがそのリストを消す。
/// </summary>
public class OcarinaInput : MonoBehaviour
{
	List<int> pushes = new List<int>();
	public OcarinaInputCheck ocarinaInputCheck;

	public void Init(OcarinaInputCheck check)
	{
		ocarinaInputCheck = check;
	}

	/// <summary>
	/// 入力の初期化（アップ画面を開く度）
	/// </summary>
	public void OcarinaInit()
	{
		pushes.Clear();
	}

	/// <summary>
	/// 穴タップ時
	/// </summary>
	public void OnHole(GameObject obj)
	{
		AudioController.Play("door_btn");

		int index = -1;
		int.TryParse(obj.name, out index);
		if (index == -1)
			return;

		pushes.Add(index);
		// 答え合わせ
		if (ocarinaInputCheck != null)
		{
			ocarinaInputCheck.Invoke(pushes);
		}
	}
}
