using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST24テンキー。4つのキー（押している間の光りは同じキーの TenkeySt24Btn）。
/// キー(名前が番号)を押した順に溜めて、2つ入った時に渡す。ステージはそのリストを消す。
/// </summary>
public class TenkeySt24 : MonoBehaviour
{
	/// <summary>
	/// 1回の入力のキーの数
	/// </summary>
	private const int keycount = 2;

	List<int> pushes = new List<int>();
	public St24Check st24check;

	public void Init(St24Check check)
	{
		st24check = check;
	}

	/// <summary>
	/// キータップ時
	/// </summary>
	public void OnKey(GameObject obj)
	{
		AudioController.Play("door_btn");

		int index = -1;
		int.TryParse(obj.name, out index);
		if (index == -1)
			return;

		pushes.Add(index);
		// 2つ入ったら答え合わせ
		if (pushes.Count == keycount && st24check != null)
		{
			st24check.Invoke(pushes);
		}
	}
}
