/*
 * Collects key presses by digit: OnKey parses the clicked object's name as an index, locks events,
 * hides that button, and after 0.2 seconds unlocks, appends the index to pushes and passes the
 * whole list to st12check. keyInit and PushedKeyClear empty the list, and BoxMiss shows every
 * button again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST12のスイングボタンのテンキー操作を処理します。
/// </summary>
public class TenkeySt12 : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> btns = new List<GameObject>();
	List<int> pushes = new List<int>();
	public St12Check st12check;

	public void Init(St12Check check)
	{
		st12check = check;
	}

	/// <summary>
	/// 入力キーの初期化
	/// </summary>
	public void keyInit()
	{
		pushes.Clear();
	}


	/// <summary>
	/// 入力ボタンの表示
	/// </summary>
	public void BoxMiss()
	{
		for (int i = 0; i < btns.Count; i++)
		{
			btns[i].SetActive(true);
		}
	}

	/// <param name="obj">Object.</param>
	public void OnKey(GameObject obj)
	{
		KeyPush(obj.name);
	}

	/// <summary>
	/// 入力キーチェック
	/// </summary>
	/// <param name="name">Name.</param>
	private void KeyPush(string name)
	{

		AudioController.Play("door_btn");

		// 再生中はタッチできないようにする。
		Singleton<BaseGameManager>.Instance.EventLock(true);

		//入力キーの判断
		int index = -1;
		int.TryParse(name, out index);
		if (index == -1)
			return;

		StartCoroutine(IPush(index));
	}


	private IEnumerator IPush(int index)
	{
		// The button stays hidden after the press until BoxMiss shows it again; the event lock
		// taken in KeyPush lasts through this 0.2 second wait.
		btns[index].SetActive(false);
		yield return CoroutineCommon.Wait(0.2f);

		// イベントロック解除
		Singleton<BaseGameManager>.Instance.EventLock(false);

		//入力キーを配列に格納し答え合わせをする。
		pushes.Add(index);
		PushedKeyCheck();
	}

	/// <summary>
	/// 入力キーが正解か確認する。（答え合わせ）
	/// </summary>
	private void PushedKeyCheck()
	{
		if (st12check != null)
		{
			st12check.Invoke(pushes);
		}
	}

	public void PushedKeyClear()
	{
		pushes.Clear();
	}

}
