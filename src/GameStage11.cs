/*
 * Runs stage 11 around a gauge panel close-up. When the needle animation signals its end,
 * NeedleFinished shows the NG gauge, returns the needle to "wait" and resets the gauge through
 * GaugePush.GaugeInit. After 0.8 s it restores the input gauge and shows the failure text. GaugeOK
 * locks input, shows the OK gauge and, 0.8 s later, closes all close-ups and plays the door's
 * "move". The door's Animator callback, DoorFinished, then runs ClearMove.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;
using UnityEngine.Events;
using UI;

public class GameStage11 : BaseGameManager 
{
	#region Field

	/// <summary> 時計針投入 </summary>
	private IObjEvent up_gaugeinput = null;

	/// <summary> 時計OK </summary>
	private IObjEvent up_gaugeok = null;

	/// <summary> 時計NG </summary>
	private IObjEvent up_gaugeerror = null;

	/// <summary> クリアドア </summary>
	private Animator cleardoor = null;

	/// <summary> 針 </summary>
	private Animator clockneedle = null;

	#endregion

	#region PublicMethod

	/// <summary> 初期化 </summary>
	protected override IEnumerator IInit()
	{
		yield return StartCoroutine(base.IInit());

		//地図初期化
		GetUIManager.GetMap.MapChange(0);
		//フィールドに隠されたギミックオブジェにアクセス
		up_gaugeinput = GetUpScreen.GetUpObjEvent("パネルSt11","ゲージインプットSt11");
		up_gaugeok = GetUpScreen.GetUpObjEvent("パネルSt11","ゲージOKSt11");
		up_gaugeerror = GetUpScreen.GetUpObjEvent("パネルSt11","ゲージNGSt11");

		//アニメーションに終了処理を設定
		cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋01", "クリアドア");
		// The door Animator's AddEventDelegate calls DoorFinished, and the needle's calls
		// NeedleFinished.
		cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);
		clockneedle = GetUpScreen.GetUpObjComponent<Animator>("パネルSt11","時計針St11");
		clockneedle.GetComponent<AddEventDelegate>().AddEvent(NeedleFinished);

		//台詞登録
		SetSerif();
	}

	/// <summary> フェード明け挙動制御 </summary>
	protected override IEnumerator IFadeEnd()
	{
		yield return StartCoroutine(base.IFadeEnd());
	}

	/// <summary> 脱出成功 </summary>
	protected override void EscapeDoorOpen(bool isfirst = true)
	{	
		
	}

	#endregion

	#region PrivateMethod

	/// <summary> 台詞登録 </summary>
	private void SetSerif()
	{
		UpObj up_panel = GetUpScreen.GetUpObj("パネルSt11");
		up_panel.AddShowEvent(()=>{
			TextWindowShow("ステージ11","扉上のパネル");
		});
	}
		
	/// <summary> クリアドア下降 </summary>
	private void ClearDoorDown()
	{
		// Input is not unlocked here; the door callback leads on to the stage-clear event.
		EventLock(true);
		cleardoor.Play("move");
	}

	/// <summary> ドア開演出 </summary>
	private void DoorFinished()
	{
		StartCoroutine (ClearMove ());
	}

	/// <summary> 脱出成功まで移動する </summary>
	private IEnumerator ClearMove()
	{
		// Waits 0.5 s, fades, and hides the banner only when an AdManager instance exists before
		// starting the stage-clear event.
		yield return CoroutineCommon.Wait(0.5f);
		yield return CameraFade.Trans (1.0f, 1.0f,()=>{
			if(Singleton<AdManager>.Instance != null){
				Singleton<AdManager>.Instance.BannerHide ();
			}
			GetUIManager.GetStageClear.EventStart();
		});
	}

	#endregion

	#region EventMethod

	/// <summary> 針位置移動開始 </summary>
	public void NeedleStart()
	{
		clockneedle.Play("move");
	}

	/// <summary> 針位置移動完了 </summary>
	private void NeedleFinished()
	{
		// Swaps the input gauge for the NG gauge and returns the needle Animator to its "wait"
		// state.
		up_gaugeinput.IsActive = false;
		up_gaugeerror.IsActive = true;
		clockneedle.Play("wait");

		//ゲージ初期化
		GaugePush push = GetUpScreen.GetUpObjComponent<GaugePush>("パネルSt11","ゲージマネ");
		push.GaugeInit();
		StartCoroutine(IGaugeChange());
	}

	/// <summary> ゲージネジ戻す </summary>
	private IEnumerator IGaugeChange()
	{
		// After 0.8 s, puts the input gauge back and shows the failure text.
		yield return CoroutineCommon.Wait(0.8f);

		up_gaugeerror.IsActive = false;
		up_gaugeinput.IsActive = true;
		TextWindowShow("ステージ11","失敗");
	}

	/// <summary> ゲージOK </summary>
	public void GaugeOK()
	{
		EventLock(true);

		// Closes any open text window, such as the failure message from IGaugeChange.
		GetUIManager.GetTextWindow.OnClose();
		up_gaugeinput.IsActive = false;
		up_gaugeok.IsActive = true;
		StartCoroutine(IClearMove());
	}

	/// <summary> ドア消えて扉開く </summary>
	private IEnumerator IClearMove()
	{
		yield return CoroutineCommon.Wait(0.8f);

		GetUpScreen.AllClose(false);
		ClearDoorDown();
	}

	/// <summary> パネルクリックイベント </summary>
	public void OnTapCounter()
	{
		GetUpScreen.Show("パネルSt11");
	}

	/// <summary> クリアドアクリックイベント </summary>
	public void OnDoor()
	{
		// Acts only when the base class's IsCleared is true.
		if(IsCleared)
		{
			EscapeDoorOpen(true);
		}
	}

	#endregion
}
