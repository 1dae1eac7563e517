/*
 * Records key presses by parsing each clicked object's name as an integer, appending it to pushes
 * and passing the whole list to st20check after every press. Names that fail to parse are dropped,
 * and KeyInit or PushedKeyClear empty the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class TenkeySt20 : MonoBehaviour
{
	List<int> pushes = new List<int>();
	public St20Check st20check;
		
	public void Init(St20Check check)
	{
		st20check = check;
	}
	
	public void KeyInit()
	{
		pushes.Clear();
	}

	public void OnBtn(GameObject obj)
	{
		KeyPush(obj.name);
	}

	private void KeyPush(string objname)
	{
		AudioController.Play("door_btn");

		int index = -1;
		if (!int.TryParse(objname, out index)) index = -1;
		if (index == -1)
			return;

		pushes.Add(index);

		// 答え合わせ
		PushedKeyCheck();
	}

	/// <summary>
	/// 入力キーが正解か確認する。（答え合わせ）
	/// </summary>
	private void PushedKeyCheck()
	{
		if (st20check != null)
		{
			st20check.Invoke(pushes);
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
