using System.Collections.Generic;
using UnityEngine;
using EscapeSystem.StoneInput;

/// <summary>
/// ST01 石像の腕入力。
/// 腕(RotationButton、名前が番号)をタップすると腕が動き、動き終わった腕の番号を入力順に溜めて、
/// そのたびに全部を statueArmCheck に渡す。
/// </summary>
public class StatueArm : MonoBehaviour
{
	/// <summary>
	/// 1回のトライの入力数。溜まった後の次の入力から最初からやり直す（ステージは消さないため）。
	/// </summary>
	[SerializeField]
	private int inputcount = 4;

	List<int> pushes = new List<int>();
	public StatueArmCheck statueArmCheck;

	public void Init(StatueArmCheck check)
	{
		statueArmCheck = check;
	}

	/// <summary>
	/// 腕タップ時
	/// </summary>
	/// <param name="obj">タップされた腕（RotationButton 付き）</param>
	public void OnArm(GameObject obj)
	{
		RotationButton arm = obj.GetComponent<RotationButton>();
		AudioController.Play("stone");
		// 動いている間はその腕をタップできない
		arm.IsColl = false;
		arm.SetFinishEvent(ArmMoved);
		arm.Reset();
		arm.Play();
	}

	/// <summary>
	/// 腕が動き終わった時
	/// </summary>
	private void ArmMoved(RotationButton arm)
	{
		arm.IsColl = true;
		if (pushes.Count >= inputcount)
		{
			pushes.Clear();
		}
		pushes.Add(arm.Index);
		// 答え合わせ
		if (statueArmCheck != null)
		{
			statueArmCheck.Invoke(pushes);
		}
	}
}
