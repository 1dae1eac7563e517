/*
 * Runs a keypad room of an escape game. IInit looks up background and upper-screen objects,
 * registers the door-animation callback and the keypad callback, and attaches dialogue to several
 * upper screens. The normal escape door is disabled; the clear door opens only when the keypad
 * sequence matches answers, which lights the lamp, shows the mask and plays the door animation,
 * whose end fades into stage clear. Other handlers hand out items, and once the cloth flag is set,
 * wiping the wall picture swaps its background versions and makes the haze object tappable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI;
using UnityEngine;
using EscapeSystem;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameStage06 : BaseGameManager
{
	// 背景オブジェクト
	IObjEvent bg_itempod;   // アイテムポッド
	IObjEvent bg_cloth;     // 布巾
	IObjEvent bg_glass;     // メガネ
	IObjEvent bg_clearlamp; // クリアランプ
	IObjEvent bg_clearmask; // クリアドアマスク
	IObjEvent bg_floorbefore; // 汚れ壁絵
	IObjEvent bg_floorafter; // 綺麗壁絵
	// 上スクリーンオブジェクト
	IObjEvent up_picDirt;
	IObjEvent up_tenkeyok;
	IObjEvent up_tenkeyerror;
	IObjEvent up_keycover;
	IObjEvent up_picmoya;
	// クリアドア
	Animator cleardoor;
	// テンキー回答
	List<int> answers = new List<int>(){0,1,2,0,3};

	protected override IEnumerator IInit()
	{
		yield return StartCoroutine(base.IInit());
		// マップ
		GetUIManager.GetMap.MapChange(0);
		// 背景オブジェクト
		bg_itempod = GetBgObj.GetBgObjEvent("単独部屋01","ポッドアイテム");
		bg_cloth = GetBgObj.GetBgObjEvent("単独部屋01","メジェド様裸St06");
		bg_glass = GetBgObj.GetBgObjEvent("単独部屋01","アイテム虫眼鏡St06");
		bg_clearlamp = GetBgObj.GetBgObjEvent("単独部屋01","クリアランプ");
		bg_clearmask = GetBgObj.GetBgObjEvent("単独部屋01","クリアドアマスク");
		bg_floorbefore = GetBgObj.GetBgObjEvent("単独部屋01","床絵St06");
		bg_floorafter = GetBgObj.GetBgObjEvent("単独部屋01","床絵後St06");
		// 上スクリーンオブジェクト
		up_picDirt = GetUpScreen.GetUpObjEvent("床絵St06","壁絵汚れ");
		up_tenkeyok = GetUpScreen.GetUpObjEvent("テンキーSt06","テンキー正解");
		up_tenkeyerror = GetUpScreen.GetUpObjEvent("テンキーSt06","テンキー間違え");
		up_picmoya = GetUpScreen.GetUpObjEvent("床絵St06","壁絵タップ");
		// クリアドア
		cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋01","クリアドア");
		cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);
		// テンキー
		TenkeySt06 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt06>("テンキーSt06","テンキーマネージャ");
		// The keypad hands its pushed-key list to TenkeyCheck.
		tenkey.Init(TenkeyCheck);
		// セリフ
		SetSerif();
	}

	protected override IEnumerator IFadeEnd()
	{
		yield return StartCoroutine(base.IFadeEnd());
	}

	/// <summary>
	/// Left empty so the regular door never opens here; only the keypad opens the clear door.
	/// </summary>
	protected override void EscapeDoorOpen(bool isfirst = true)
	{
		// 通常ドアは反応させない
	}

	#region セリフ
	void SetSerif()
	{
		// 布巾
		UpObj cloth = GetUpScreen.GetUpObj("アイテム布巾St06");
		cloth.AddShowEvent(() =>{
			TextWindowShow("ステージ6","布巾");
		});
		// 虫眼鏡
		UpObj glass = GetUpScreen.GetUpObj("アイテム虫眼鏡");
		glass.AddShowEvent(() =>{
			TextWindowShow("ステージ6","虫眼鏡");
		});
		// メジェド様
		UpObj statue = GetUpScreen.GetUpObj("石像St06");
		statue.AddShowEvent(() =>{
			TextWindowShow("ステージ6","メジェド様");
		});
		// 瓶
		UpObj pod = GetUpScreen.GetUpObj("アイテムポッドSt07");
		pod.AddShowEvent(() =>{
			TextWindowShow("ステージ7","ツボ");
		});
		// 壁画
		UpObj floorpic = GetUpScreen.GetUpObj("床絵St06");
		floorpic.AddShowEvent(() =>{
			// Dialogue switches once IDirtFinished has set 汚れ取った.
			if(!Session.GetBoolean("汚れ取った",false))
			{
				// セリフ
				TextWindowShow("ステージ6","汚れた壁画");
			}
			else
			{
				// セリフ
				TextWindowShow("ステージ6","綺麗な壁画");
			}
		});
	}
	#endregion


	#region テンキー
	void TenkeyCheck(List<int> pushedkey)
	{
		// テンキー押した数が回答の値の数と同じなら
		if(pushedkey.Count == answers.Count)
		{
			// 押したのが回答と同じなら
			if(pushedkey.ListEqual<int>(answers))
			{
				ReceiveTenkey();
			}
			else
			{
				// The passed list is emptied before the error display so the next attempt starts
				// from nothing.
				pushedkey.Clear();
				// 間違え表示
				up_tenkeyerror.IsActive = true;
				// 表示終わるまで操作禁止
				EventLock(true);
				// 1秒後に非表示
				StartCoroutine(ITenkeyError());
			}
		}
	}

	/// <summary>
	/// The error image stays up for one second while input is locked.
	/// </summary>
	IEnumerator ITenkeyError()
	{
		yield return CoroutineCommon.Wait(1.0f);
		up_tenkeyerror.IsActive = false;
		EventLock(false);
	}

	void ReceiveTenkey()
	{
		EventLock(true);
		up_tenkeyok.IsActive = true;
		StartCoroutine(IClearDoorDown());
	}

	IEnumerator IClearDoorDown()
	{
		yield return CoroutineCommon.Wait(0.8f);
		// Upper screens close before the door sequence; the lock is not released afterwards, as
		// stage clear follows.
		GetUpScreen.AllClose(false);
		EventLock(true);
		// ランプ光らせる
		bg_clearlamp.IsActive = true;
		// マスク表示
		bg_clearmask.IsActive = true;
		cleardoor.Play("move");
	}

	void DoorFinished()
	{
		StartCoroutine(ClearMove());
	}

	/// <summary>
	/// Half a second after the door animation ends, fades out and starts the stage-clear sequence,
	/// hiding the banner if an AdManager exists.
	/// </summary>
	IEnumerator ClearMove()
	{
		yield return CoroutineCommon.Wait(0.5f);
		// フェード > 次の部屋に行く
		yield return CameraFade.Trans(1.0f,1.0f,() =>{
			// バナー非表示
			if(Singleton<AdManager>.Instance != null) Singleton<AdManager>.Instance.BannerHide(string.Empty);
			GetUIManager.GetStageClear.EventStart();
		});
	}
	#endregion

	#region　メジェド様・アイテム
	// メジェド様
	public void OnStatueSt06()
	{
		// The first tap takes the cloth from the statue; later taps only show the statue close-up.
		if(!Session.GetBoolean("布取った",false))
		{
			// アイテム手に入れる
			GetItem.ItemGet("item_06_cloth","アイテム布巾St06",false);
			GetUpScreen.Show("アイテム布巾St06");
			bg_cloth.IsActive = false;
			// フラグ
			Session.SetBoolean("布取った",true);
		}
		else
		{
			// のぞく
			GetUpScreen.Show("石像St06");
		}
	}

	#region 壁絵
	// 壁絵ひょい見
	public void OnFloorPic()
	{
		GetUpScreen.Show("床絵St06");
	}
	// 壁絵アップ
	public void OnUpFloorPic()
	{
		// 布巾
		if(Session.GetBoolean("アイテム布巾St06",false))
		{
			// 使用済みアイテムにする
			GetItem.ItemUsed(new string[]{"アイテム布巾St06"});
			// 操作できないようにする
			EventLock(true);
			// 汚れ削除
			up_picDirt.GetObjComponent<TweenAlpha>().PlayForward();
			// 効果音
			AudioController.Play("cloth");
			// 少し待つ
			StartCoroutine(IDirtFinished());
		}
	}

	/// <summary>
	/// Waits 1.2 seconds for the dirt fade, then swaps the pictures, sets the flag the dialogue
	/// reads and enables the haze object's collider.
	/// </summary>
	IEnumerator IDirtFinished()
	{
		yield return CoroutineCommon.Wait(1.2f);
		// 操作できるようにする
		EventLock(false);
		// 汚れ消す
		up_picDirt.IsActive = false;
		// 汚れ版の絵を消す
		bg_floorbefore.IsActive = false;
		// 綺麗な版の絵を出す
		bg_floorafter.IsActive = true;
		// フラグ
		Session.SetBoolean("汚れ取った",true);
		// モヤオブジェクトをタップできるようにする
		up_picmoya.IsColl = true;
	}
	#endregion

	// 瓶を拾う
	public void OnPod()
	{
		// アイテム手に入れる
		GetItem.ItemGet("item_07_pot","アイテムポッドSt07",false);
		// The pot pickup is recorded in PlayerPrefs, which persists, unlike the Session flags used
		// elsewhere.
		GetUpScreen.Show("アイテムポッドSt07");
		bg_itempod.IsActive = false;
		// フラグ
		PlayerPrefs.SetInt("アイテム瓶取得",1);
	}

	// 虫眼鏡
	public void OnHandGlass()
	{
		// アイテム手に入れる
		GetItem.ItemGet("item_06_loupe","アイテム虫眼鏡",false);
		GetUpScreen.Show("アイテム虫眼鏡");
		bg_glass.IsActive = false;
		// フラグ
		Session.SetBoolean("虫眼鏡取った",true);
	}
	#endregion


	#region 扉をさわる・壁画

	/// <summary>
	/// Pushed keys are cleared before each showing, so every keypad visit starts empty.
	/// </summary>
	public void OnClearDoor()
	{
		// 押した数を削除してテンキーを見せる
		TenkeySt06 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt06>("テンキーSt06","テンキーマネージャ");
		tenkey.PushedKeyClear();
		GetUpScreen.Show("テンキーSt06");
	}
	#endregion
}
