using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST23テンキー。3つのキー（名前が番号。押している間の光りは同じオブジェクトの TenkeySt23Btn）。
/// 押した順に溜めて、押すたびに全部渡す。3つで間違いならステージがこのリストを消すので、リストはいつも同じ物。
/// </summary>
public class TenkeySt23 : MonoBehaviour
{
	List<int> pushes = new List<int>();
	public St23Check st23check;

	public void Init(St23Check check)
	{
		st23check = check;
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
		// 答え合わせ（ステージは3つ入った時に判定する）
		if (st23check != null)
		{
			st23check.Invoke(pushes);
		}
	}
}
