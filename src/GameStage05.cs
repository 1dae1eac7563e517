/*
 * Runs one puzzle room of an escape game. IInit looks up background and upper-screen objects by
 * room and name, registers the door-animation callback and the statue's key callback, and attaches
 * dialogue to two upper screens. Progress lives in Session booleans: a correct statue sequence
 * sets 水 and shows the filled vessel, taking it sets 水瓶取得, a ladder dragged to its far stop sets
 * はしごOK so the painting opens, and dousing the door fire while アイテム水瓶St05 is true sets IsCleared.
 * Once cleared, touching the door plays the door animation, whose end fades into stage clear; room
 * buttons fade and switch the active stage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI;
using UnityEngine;
using EscapeSystem;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameStage05 : BaseGameManager
{
	// 背景オブジェクト
	IObjEvent bg_firest05;    // ドア炎
	IObjEvent bg_firepillar;  // 柱炎
	IObjEvent bg_art01;
	IObjEvent bg_art02;
	IObjEvent bg_ladder;      // はしご
	IObjEvent bg_target;      // ターゲット
	IObjEvent bg_vesselbefore; // 瓶_水前
	IObjEvent bg_vesselafter; // 瓶_水後
	IObjEvent bg_clearlamp;   // クリアランプ
	IObjEvent bg_clearmask;   // クリアドアマスク
	IObjEvent bg_collection;  // コレクション
	// 上スクリーンオブジェクト
	IObjEvent up_art00;
	IObjEvent up_art01;
	IObjEvent up_art02;
	IObjEvent up_art03;
	// クリアドア
	Animator cleardoor;
	// 石像回答
	List<int> answers = new List<int>(){1,2,0,3};
	// ターゲットリスト
	List<Transform> targets = new List<Transform>();

	// 反応点
	Vector3 tappoint;
	// 間合い
	Vector3 offset;
	// ドラッグ中フラグ
	bool isdrag;

	protected override IEnumerator IInit()
	{
		// Base initialisation finishes before any of the lookups below run.
		yield return StartCoroutine(base.IInit());
		// マップ
		GetUIManager.GetMap.MapChange(8);
		GetUIManager.ToolBar.MovedLocation("部屋03");
		GetBgObj.ActiveStage("部屋03","単独部屋03");
		// The same arrow state is applied again in IFadeEnd and in the fourth case of IMoveFade,
		// which returns to this room.
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,true);
		// 背景オブジェクト
		bg_firest05 = GetBgObj.GetBgObjEvent("単独部屋03","柱炎St05");
		bg_firepillar = GetBgObj.GetBgObjEvent("右部屋02","柱炎St04");
		bg_art01 = GetBgObj.GetBgObjEvent("右部屋03","絵画St05裏");
		bg_art02 = GetBgObj.GetBgObjEvent("右部屋03","絵画St05表");
		bg_vesselbefore = GetBgObj.GetBgObjEvent("右部屋","瓶St05");
		bg_vesselafter = GetBgObj.GetBgObjEvent("右部屋","水瓶St05");
		bg_clearlamp = GetBgObj.GetBgObjEvent("単独部屋03","クリアランプ");
		bg_clearmask = GetBgObj.GetBgObjEvent("単独部屋03","クリアドアマスク");
		bg_ladder = GetBgObj.GetBgObjEvent("右部屋03","はしごSt05");
		bg_target = GetBgObj.GetBgObjEvent("右部屋03","ターゲット");
		// The children become the ladder's stops in the order GetAllChildren returns them.
		List<Transform> children = bg_target.GetTransform.GetAllChildren<Transform>(true);
		for (int i = 0; i < children.Count; i++)
		{
			targets.Add(children[i]);
		}
		bg_collection = GetBgObj.GetBgObjEvent("右部屋02","コレクションアイテム01");
		// 上スクリーンオブジェクト
		up_art00 = GetUpScreen.GetUpObjEvent("絵画St05","絵画00");
		up_art01 = GetUpScreen.GetUpObjEvent("絵画St05","絵画01");
		up_art02 = GetUpScreen.GetUpObjEvent("絵画St05","絵画02");
		up_art03 = GetUpScreen.GetUpObjEvent("絵画St05","絵画03");
		// クリアドア
		cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋03","クリアドア");
		// The door animation reports its end through this delegate, which continues into
		// ClearMove.
		cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);
		// 石像
		StatueHigherSt05 statue = GetBgObj.GetBgObjEventComponent<StatueHigherSt05>("右部屋","石像St05");
		// The statue hands its pushed-key list to HighMoveCheck.
		statue.Init(HighMoveCheck);
		// セリフ
		SetSerif();
	}

	protected override IEnumerator IFadeEnd()
	{
		yield return StartCoroutine(base.IFadeEnd());

		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,true);
	}

	/// <summary>
	/// The door reacts only after OnDoorFrontFire has set IsCleared; before that, touching it does
	/// nothing.
	/// </summary>
	protected override void EscapeDoorOpen(bool isfirst = true)
	{
		if(IsCleared) ClearDoorDown();
	}

	#region セリフ
	void SetSerif()
	{
		// 絵画
		UpObj art = GetUpScreen.GetUpObj("絵画St05");
		art.AddShowEvent(() =>{
			// The painting's dialogue switches once IArtRota has finished and set 絵画回転.
			if(!Session.GetBoolean("絵画回転",false))
			{
				// セリフ
				TextWindowShow("ステージ5","壁画_無地");
			}
			else
			{
				// セリフ
				TextWindowShow("ステージ5","壁画_人");
			}
		});
		// 瓶
		UpObj vessel = GetUpScreen.GetUpObj("アイテム水瓶St05");
		vessel.AddShowEvent(() =>{
			TextWindowShow("ステージ5","水瓶");
		});
	}
	#endregion

	void ClearDoorDown()
	{
		// The lock is not released here; the flow continues through the animation callback to
		// stage clear.
		EventLock(true);
		bg_clearlamp.IsActive = true;
		cleardoor.Play("move");
	}

	void DoorFinished()
	{
		StartCoroutine(ClearMove());
	}

	IEnumerator ClearMove()
	{
		yield return CoroutineCommon.Wait(0.5f);
		// フェード > 次の部屋に行く
		yield return CameraFade.Trans(1.0f,1.0f,() => {
			// バナー非表示
			if(Singleton<AdManager>.Instance != null) Singleton<AdManager>.Instance.BannerHide(string.Empty);
			GetUIManager.GetStageClear.EventStart();
		});
	}


	#region どくろとへび像
	// 石像判定
	void HighMoveCheck(List<int> pushedkey)
	{
		// Lists of another length, and same-length lists that differ, are ignored with no feedback
		// and no reset.
		if(pushedkey.Count == answers.Count)
		{
			if(pushedkey.ListEqual<int>(answers))
			{
				ReceiveHigh();
			}
		}
	}

	// 正解
	void ReceiveHigh()
	{
		// Input stays locked until IArmDown ends, about 1.5 seconds later.
		EventLock(true);
		StartCoroutine(IArmDown());
	}

	// 像が下がる処理
	IEnumerator IArmDown()
	{
		// Sets 水, which OnWaterVessel requires, then reveals the filled vessel and shows the
		// dialogue a second later before unlocking.
		yield return new WaitForSeconds(0.5f);
		// 水フラグ
		Session.SetBoolean("水",true);
		// 水入りびんを出す
		bg_vesselafter.IsActive = true;
		yield return new WaitForSeconds(1.0f);
		// セリフ
		TextWindowShow("ステージ5","像_正解");
		EventLock(false);
	}
	#endregion

	#region はしごを立てる
	// はしごを掴む
	public void OnLadder()
	{
		// A second grab while already dragging keeps the original offset.
		if(isdrag) return;
		// タップポイントを記録
		tappoint = InputEventTrigger.BgTapPoint;
		// Example: ladder at x 2.0 grabbed at x 1.5 gives offset 0.5, so moving the finger to x
		// 3.0 places the ladder at x 3.5.
		offset = bg_ladder.GetTransform.position - tappoint;
		isdrag = true;
	}

	// はしごを動かす
	public void DrugLadder()
	{
		if(!isdrag) return;
		Vector3 myselfpos = bg_ladder.GetTransform.position;
		Vector3 movepos = InputEventTrigger.BgTapPoint + offset;
		// Only x follows input; y and z stay at the ladder's current values.
		movepos.z = myselfpos.z;
		movepos.y = myselfpos.y;
		// Clamped between the two targets. Reaching or passing targets[0] marks the ladder as
		// placed; any other position clears the flag again.
		if(movepos.x <= targets[1].position.x)
		{
			movepos.x = targets[1].position.x;
			Session.SetBoolean("はしごOK",false);
		}
		else if(movepos.x >= targets[0].position.x)
		{
			movepos.x = targets[0].position.x;
			Session.SetBoolean("はしごOK",true);
		}
		else
		{
			Session.SetBoolean("はしごOK",false);
		}
		bg_ladder.GetTransform.position = movepos;
	}

	// 離す処理
	public void ReleaseLadder()
	{
		// The ladder stays where it was last moved and はしごOK keeps its last value.
		isdrag = false;
	}

	// 絵画ホイール表示
	public void OnHighArt()
	{
		// The painting close-up only opens while the ladder sits at its placed stop.
		if(Session.GetBoolean("はしごOK",false)) GetUpScreen.Show("絵画St05");
	}

	// 絵画ホイールアップ
	public void OnUpHighArt()
	{
		// Rotation runs once; 絵画回転 blocks it afterwards, and events stay locked while it animates.
		if(!Session.GetBoolean("絵画回転",false))
		{
			EventLock(true);
			AudioController.Play("stone");
			StartCoroutine(IArtRota());
		}
	}

	/// <summary>
	/// Steps through four frames at 0.3 second intervals, about 0.9 seconds in all, then swaps the
	/// background painting; the flag is set after unlocking.
	/// </summary>
	IEnumerator IArtRota()
	{
		yield return CoroutineCommon.Wait(0.3f);
		up_art00.IsActive = false;
		up_art01.IsActive = true;
		yield return CoroutineCommon.Wait(0.3f);
		up_art01.IsActive = false;
		up_art02.IsActive = true;
		yield return CoroutineCommon.Wait(0.3f);
		up_art02.IsActive = false;
		up_art03.IsActive = true;
		bg_art01.IsActive = false;
		bg_art02.IsActive = true;
		EventLock(false);
		// フラグ
		Session.SetBoolean("絵画回転",true);
	}
	#endregion

	#region アイテム
	public void OnWaterVessel()
	{
		// Needs the statue puzzle's 水 flag, and only the first pickup counts; both vessel versions
		// are hidden together.
		if(Session.GetBoolean("水",false) && !Session.GetBoolean("水瓶取得",false))
		{
			// アイテム手に入れる
			GetItem.ItemGet("item_05_vessel","アイテム水瓶St05",false);
			GetUpScreen.Show("アイテム水瓶St05");
			bg_vesselbefore.IsActive = false;
			bg_vesselafter.IsActive = false;
			// フラグ
			Session.SetBoolean("水瓶取得",true);
		}
	}

	// 扉前の炎
	public void OnDoorFrontFire()
	{
		// Checks アイテム水瓶St05, a different key from the 水瓶取得 pickup flag.
		if(Session.GetBoolean("アイテム水瓶St05",false))
		{
			// 炎消す
			bg_firest05.GetObjComponent<ParticleSystem>().Stop();
			bg_firest05.IsColl = false;
			AudioController.Play("water");
			// フラグ
			Session.SetBoolean("炎消えた",true);
			bg_clearmask.IsActive = true;
			// クリアフラグオン
			IsCleared = true;
			// Particles stop at once; IFire hides the object one second later.
			StartCoroutine(IFire());
		}
		else
		{
			// セリフ
			TextWindowShow("ステージ5","扉の炎");
		}
	}

	IEnumerator IFire()
	{
		yield return CoroutineCommon.Wait(1.0f);
		bg_firest05.IsActive = false;
	}

	// 柱の炎
	public void OnPillarFire()
	{
		// Without the vessel flag the pillar fire gives no response.
		if(Session.GetBoolean("アイテム水瓶St05",false))
		{
			// 消火
			bg_firepillar.GetObjComponent<ParticleSystem>().Stop();
			bg_firepillar.IsColl = false;
			AudioController.Play("water");
			// フラグ
			if(PlayerPrefs.GetInt("コレクション01",0) != 1) bg_collection.IsActive = true; // コレクション
			StartCoroutine(IFireDelete());
		}
	}

	IEnumerator IFireDelete()
	{
		yield return CoroutineCommon.Wait(1.0f);
		bg_firepillar.IsActive = false;
	}
	#endregion

	#region 扉をさわる・壁画
	// クリアドアたっち
	public void OnClearDoor()
	{
		EscapeDoorOpen(true);
	}

	// コレクションアイテム
	public void OnCollection()
	{
		bg_collection.IsActive = false;
		PlayerPrefs.SetInt("コレクション01",1);
		TextWindowShow("共通","コレクション");
	}
	// 床絵（石化）
	public void OnFloorPiture()
	{
		GetUpScreen.Show("床絵St01");
	}
	// 壁絵（ラジオ）
	public void OnPicture()
	{
		GetUpScreen.Show("壁絵St03");
	}
	// 砂山（道具の灰）
	public void OnSand()
	{
		GetUpScreen.Show("砂山St05");
	}
	#endregion

	#region 部屋移動
	// 2
	public void OnRoom02Door()
	{
		EventLock(ToolBarType.All,true);
		StartCoroutine(IMoveFade(1));
	}
	// 3
	public void OnRoom03Door()
	{
		EventLock(ToolBarType.All,true);
		StartCoroutine(IMoveFade(2));
	}
	// 4
	public void OnRoom04Door()
	{
		EventLock(ToolBarType.All,true);
		StartCoroutine(IMoveFade(3));
	}
	// 5
	public void OnRoom05Door()
	{
		EventLock(ToolBarType.All,true);
		StartCoroutine(IMoveFade(4));
	}

	/// <summary>
	/// Values 1 to 4 pick the destination room; any other value only fades. Toolbar input unlocks
	/// after the fade returns.
	/// </summary>
	IEnumerator IMoveFade(int stagenum)
	{
		yield return CameraFade.Trans(0.4f,()=>{
			if(stagenum == 1)
			{
				GetUIManager.GetMap.MapChange(1);
				GetBgObj.ActiveStage("単独部屋02","単独部屋02");
				GetUIManager.ToolBar.MovedLocation("単独部屋02");
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
				GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,false);
				GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,false);
			}
			else if(stagenum == 2)
			{
				GetUIManager.GetMap.MapChange(3);
				GetBgObj.ActiveStage("部屋","中央部屋");
				GetUIManager.ToolBar.MovedLocation("部屋");
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
				GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,true);
				GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,true);
			}
			else if(stagenum == 3)
			{
				GetUIManager.GetMap.MapChange(6);
				GetBgObj.ActiveStage("部屋02","中央部屋02");
				GetUIManager.ToolBar.MovedLocation("部屋02");
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
				GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,true);
				GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,true);
			}
			else if(stagenum == 4)
			{
				// マップ表示
				GetUIManager.GetMap.MapChange(8);
				GetBgObj.ActiveStage("部屋03","単独部屋03");
				GetUIManager.ToolBar.MovedLocation("部屋03");
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
				GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,false);
				GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,true);
			}
		});
		EventLock(ToolBarType.All,false);
	}
	#endregion
}
