/*
 * Runs stage 10, starting in 単独部屋04. The player toggles four pots, picks up a gem and sets it in
 * the statue, and ILightOn lights the beam. The beam reaches the floor picture only while the
 * water pod sits on the right (podmove). Each pod toggle moves the cat and, once the light is on,
 * ICatMove re-syncs the beam and the "床光" flag. With "床光" set, the floor close-up reveals a lid.
 * Opening the lid sets IsCleared, and the clear door then leads to ClearMove. Clearing the sand
 * can reveal a collection item that PlayerPrefs remembers across sessions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;
using UnityEngine.Events;
using UI;

/// <summary>
/// Each hideNNmove flag mirrors the direction its pot's tween last played. podmove does the same
/// for the water pod.
/// </summary>
public class GameStage10 : BaseGameManager 
{
	#region Field

	/// <summary> ツボボタン01 </summary>
	private IObjEvent bg_hide01 = null;

	/// <summary> ツボボタン02 </summary>
	private IObjEvent bg_hide02 = null;

	/// <summary> ツボボタン03 </summary>
	private IObjEvent bg_hide03 = null;

	/// <summary> ツボボタン04 </summary>
	private IObjEvent bg_hide04 = null;

	/// <summary> ジェム </summary>
	private IObjEvent bg_itemjem = null;

	/// <summary> 石像ジェム </summary>
	private IObjEvent bg_statuejem = null;

	/// <summary> 光左 </summary>
	private IObjEvent bg_lightleft = null;

	/// <summary> 光右 </summary>
	private IObjEvent bg_lightright = null;

	/// <summary> 水瓶 </summary>
	private IObjEvent bg_waterpod = null;

	/// <summary> 猫 </summary>
	private IObjEvent bg_cat = null;

	/// <summary> 反射なし光 </summary>
	private IObjEvent bg_lightnomirror = null;

	/// <summary> 台座ジェム </summary>
	private IObjEvent up_statuejem = null;

	/// <summary> 石像の水 </summary>
	private IObjEvent bg_statuewater = null;

	/// <summary> 石像の水マネ </summary>
	private IObjEvent up_statuewater = null;

	/// <summary> 床絵光 </summary>
	private IObjEvent up_piclight = null;

	/// <summary> 床絵掘り </summary>
	private IObjEvent up_picgrand = null;

	/// <summary> 床絵蓋 </summary>
	private IObjEvent up_piclid = null;

	/// <summary> ８段階段 </summary>
	private IObjEvent up_stair = null;


	/// <summary> ツボ移動フラグ01 </summary>
	private bool hide01move = false;

	/// <summary> ツボ移動フラグ02 </summary>
	private bool hide02move = false;

	/// <summary> ツボ移動フラグ03 </summary>
	private bool hide03move = false;

	/// <summary> ツボ移動フラグ04 </summary>
	private bool hide04move = false;

	/// <summary> 水瓶移動フラグ </summary>
	private bool podmove = false;


	//砂
	private IObjEvent bg_sand;
	/// <summary>
	/// Shown after the sand is cleared, unless PlayerPrefs "コレクション02" is already 1.
	/// </summary>
	private IObjEvent bg_collection02;

	#endregion

	#region PublicMethod

	/// <summary> 初期化 </summary>
	protected override IEnumerator IInit()
	{
		// Waits for base initialisation before the stage-specific setup runs.
		yield return StartCoroutine(base.IInit());

		//地図初期化
		GetUIManager.GetMap.MapChange(9);
		// The start location and map index 9 match case 5 of IMoveFade.
		GetUIManager.ToolBar.MovedLocation("部屋04");
		GetBgObj.ActiveStage("部屋04", "単独部屋04");

		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

		//フィールドに隠されたギミックオブジェにアクセス
		bg_hide01 = GetBgObj.GetBgObjEvent("単独部屋04", "ツボ00");
		bg_hide02 = GetBgObj.GetBgObjEvent("単独部屋04", "ツボ01");
		bg_hide03 = GetBgObj.GetBgObjEvent("単独部屋04", "ツボ02");
		bg_hide04 = GetBgObj.GetBgObjEvent("単独部屋04", "ツボ03");
		bg_itemjem = GetBgObj.GetBgObjEvent("単独部屋04", "アイテムジェム");
		// The statue gem and left light are in 左部屋01. The right light and the no-mirror light
		// share 中央部屋01 with the pod and cat, which is why the light state follows the pod.
		bg_statuejem = GetBgObj.GetBgObjEvent("左部屋01", "石像目St10");
		bg_lightleft = GetBgObj.GetBgObjEvent("左部屋01", "光左St10");
		bg_lightright = GetBgObj.GetBgObjEvent("中央部屋01", "光右St10");
		bg_lightnomirror = GetBgObj.GetBgObjEvent("中央部屋01", "光反射なしSt10");
		// The same pod and cat objects that GameStage09 looks up.
		bg_waterpod = GetBgObj.GetBgObjEvent("中央部屋01","水瓶右St07");
		bg_cat = GetBgObj.GetBgObjEvent ("中央部屋01", "猫St07");

		//石像の水
		bg_statuewater =GetBgObj.GetBgObjEvent("左部屋01", "水");
		up_statuejem = GetUpScreen.GetUpObjEvent("石像St10", "ジェムはめSt10");
		up_statuewater =GetUpScreen.GetUpObjEvent("石像St10", "像水");

		//床絵光
		up_piclight  = GetUpScreen.GetUpObjEvent("床絵St10", "床絵光St10");
		//床絵掘り
		up_picgrand  = GetUpScreen.GetUpObjEvent("床絵St10", "床絵掘りSt10");
		//床絵蓋
		up_piclid  = GetUpScreen.GetUpObjEvent("床絵St10", "床絵扉St10");


		//砂
		bg_sand = GetBgObj.GetBgObjEvent("単独部屋04","砂山");
		bg_collection02 = GetBgObj.GetBgObjEvent("単独部屋04","コレクション02");

		//石像の水起動
		UpObj upstatue = GetUpScreen.GetUpObj ("石像St10");
		// Each time the statue close-up is shown, restarts the water animator's "move" state.
		upstatue.SetShowEvent (() => {
			up_statuewater.GetObjComponent<Animator> ().Play ("move");
		}
		);

		//右移動フラグ初期化
		Session.SetBoolean("右いける",true);
		SetSerif ();
	}

	/// <summary> フェード明け挙動制御 </summary>
	protected override IEnumerator IFadeEnd()
	{
		yield return StartCoroutine(base.IFadeEnd());

		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
	}

	/// <summary> 脱出成功 </summary>
	protected override void EscapeDoorOpen(bool isfirst = false)
	{
		// Ignores isfirst and starts the clear sequence; OnClearDoor calls it once IsCleared is
		// true.
		StartCoroutine (ClearMove ());
	}

	/// <summary> 脱出成功まで移動する </summary>
	private IEnumerator ClearMove()
	{
		// Unlike stage 9, there is no 0.5 s wait before the fade. The banner ad is hidden only
		// when an AdManager instance exists, then the stage-clear event starts.
		yield return CameraFade.Trans (1.0f, 1.0f,()=>{
			if(Singleton<AdManager>.Instance != null){
				Singleton<AdManager>.Instance.BannerHide ();
			}
			GetUIManager.GetStageClear.EventStart();
		});
	}

	#endregion

	#region PrivateMethod

	/// <summary> 台詞登録 </summary>
	private void SetSerif()
	{
		UpObj up_itemjem = GetUpScreen.GetUpObj("アイテムジェムSt10");
		up_itemjem.AddShowEvent(()=>{
			TextWindowShow("ステージ10","宝石");
		});
	}

	/// <summary> 部屋移動終了後の移動先での処理を記述 </summary>
	protected override void BgMovedEvent(string bgtag)
	{
		// Whenever the arrival tag contains "左部屋01", the statue water animation is replayed after
		// the base handling.
		base.BgMovedEvent(bgtag);

		if(bgtag.Contains("左部屋01")){
			bg_statuewater.GetObjComponent<Animator>().Play("move");
		}


	}

	#endregion

	#region EventMethod

	/// <summary> ツボ01クリックイベント </summary>
	public void OnHide01()
	{
		// Each tap reverses the pot's tween, so two taps return it to its start. Taps during a
		// tween are not locked.
		if(!hide01move)
		{
			bg_hide01.GetObjComponent<TweenPosition>().PlayForward();
			hide01move = true;
		}
		else
		{
			bg_hide01.GetObjComponent<TweenPosition>().PlayReverse();
			hide01move = false;
		}
	}

	/// <summary> ツボ02クリックイベント </summary>
	public void OnHide02()
	{
		// The same toggle as OnHide01, applied to the second pot.
		if(!hide02move)
		{
			bg_hide02.GetObjComponent<TweenPosition>().PlayForward();
			hide02move = true;
		}
		else
		{
			bg_hide02.GetObjComponent<TweenPosition>().PlayReverse();
			hide02move = false;
		}
	}

	/// <summary> ツボ03クリックイベント </summary>
	public void OnHide03()
	{
		if(!hide03move)
		{
			bg_hide03.GetObjComponent<TweenPosition>().PlayForward();
			hide03move = true;
		}
		else
		{
			bg_hide03.GetObjComponent<TweenPosition>().PlayReverse();
			hide03move = false;
		}
	}

	/// <summary> ツボ04クリックイベント </summary>
	public void OnHide04()
	{
		if(!hide04move)
		{
			bg_hide04.GetObjComponent<TweenPosition>().PlayForward();
			hide04move = true;
		}
		else
		{
			bg_hide04.GetObjComponent<TweenPosition>().PlayReverse();
			hide04move = false;
		}
	}

	/// <summary> ジェムクリックイベント </summary>
	public void OnJem()
	{
		// OnUpStatueSt10 tests a session boolean with this same key.
		GetItem.ItemGet("item_10_gem","アイテムジェムSt10");
		GetUpScreen.Show("アイテムジェムSt10");

		// Removes the gem from the room so it cannot be picked up twice.
		bg_itemjem.IsActive = false;
	}

	/// <summary> 石像Stクリックイベント </summary>
	public void OnStatueSt10()
	{
		GetUpScreen.Show("石像St10");
	}

	/// <summary> 石像Stアップクリックイベント </summary>
	public void OnUpStatueSt10()
	{
		// Without the gem, tapping the statue close-up does nothing.
		if(Session.GetBoolean("アイテムジェムSt10",false))
		{
			GetItem.ItemUsed("アイテムジェムSt10");

			// Shows the set gem in both the room view and the close-up, then locks input for the
			// lighting sequence.
			bg_statuejem.IsActive = true;
			up_statuejem.IsActive = true;

			EventLock(true);
			StartCoroutine(ILightOn());
		}
	}

	/// <summary> 光点灯 </summary>
	private IEnumerator ILightOn()
	{
		// After 0.8 s, closes every close-up and lights the left beam. With the pod on the right,
		// the right beam and the floor-picture light turn on and "床光" is set; otherwise the
		// no-mirror beam shows. "光っている" tells ICatMove that later pod moves must re-sync the
		// light.
		yield return CoroutineCommon.Wait(0.8f);

		GetUpScreen.AllClose(false);
		bg_lightleft.IsActive = true;

		if(podmove){
			bg_lightright.IsActive = true;
			up_piclight.IsActive = true;
			Session.SetBoolean("床光",true);
		}else{
			bg_lightnomirror.IsActive = true;
		}
		Session.SetBoolean("光っている",true);

		EventLock(false);
	}

	/// <summary> 水瓶右クリックイベント </summary>
	public void OnPod()
	{
		// The same toggle as in stage 9: podmove is flipped before ICatMove reads it.
		if(!podmove){
			//左下->右下
			bg_waterpod.GetObjComponent<TweenPosition>().PlayForward();
			podmove = true;

			EventLock (true);
			StartCoroutine (ICatMove());

		}else{
			//左下<-右下
			bg_waterpod.GetObjComponent<TweenPosition>().PlayReverse();
			podmove = false;

			EventLock (true);
			StartCoroutine (ICatMove());
		}
	}

	/// <summary> 猫移動 </summary>
	private IEnumerator ICatMove()
	{
		// Moves the cat after 1.2 s, then waits another 1.2 s before re-syncing the light, so
		// input is locked for about 2.4 s. Example: light on, pod moved right → right beam on,
		// no-mirror off, floor light on, "床光" true; moving the pod back reverses all four.
		yield return CoroutineCommon.Wait (1.2f);
		if(podmove){
			//左→右
			bg_cat.GetObjComponent<TweenPosition>().PlayForward();
			Session.SetBoolean("右いける",false);

		}else{
			//左←右
			bg_cat.GetObjComponent<TweenPosition>().PlayReverse();
			Session.SetBoolean("右いける",true);
		}
		yield return CoroutineCommon.Wait (1.2f);

		//光が点灯していたら
		if(Session.GetBoolean("光っている",false))
		{
			if(podmove){
				//光が差している状態にする
				bg_lightright.IsActive = true;
				bg_lightnomirror.IsActive = false;
				up_piclight.IsActive = true;
				Session.SetBoolean("床光",true);
			}else{
				bg_lightright.IsActive = false;
				bg_lightnomirror.IsActive = true;
				up_piclight.IsActive = false;
				Session.SetBoolean("床光",false);
			}
		}
		EventLock (false);
	}

	/// <summary> 床絵Stクリックイベント </summary>
	public void OnFloorPicSt10()
	{
		GetUpScreen.Show("床絵St10");
	}

	/// <summary> 床絵Stアップクリックイベント </summary>
	public void OnUpFloorPicSt10()
	{
		// The dig spot appears only while the beam reaches the floor; otherwise the tap does
		// nothing.
		if(Session.GetBoolean("床光",false))
		{
			up_picgrand.IsActive = true;
		}
	}

	/// <summary> 床絵扉クリックイベント </summary>
	public void OnPicLid()
	{
		// Input stays locked until ILidFinished has run.
		EventLock(true);

		up_piclid.GetObjComponent<TweenPosition>().PlayForward();

		StartCoroutine(ILidFinished());
	}

	/// <summary> 扉開演出 </summary>
	private IEnumerator ILidFinished()
	{
		// After the 1.2 s lid tween, turns off the lid's collider so it cannot be tapped again.
		// Then sets IsCleared, which enables OnClearDoor.
		yield return CoroutineCommon.Wait(1.2f);

		up_piclid.IsColl = false;

		IsCleared = true;
		EventLock(false);
	}

	/// <summary> 砂クリックイベント </summary>
	public void OnSnad()
	{
		bg_sand.IsActive = false;
		// PlayerPrefs keeps this value between launches, so the collection item appears only until
		// it has been collected once.
		if(PlayerPrefs.GetInt("コレクション02",0) != 1)
		{
			bg_collection02.IsActive = true;
		}
	}
	/// <summary> コレクションクリックイベント </summary>
	public void OnCollection()
	{
		bg_collection02.IsActive = false;
		// Marks the collection item as owned before showing the shared collection text.
		PlayerPrefs.SetInt("コレクション02",1);
		TextWindowShow("共通","コレクション");
	}
	/// <summary> クリアドアクリックイベント </summary>
	public void OnClearDoor()
	{
		// Does nothing until ILidFinished has set IsCleared.
		if(IsCleared)
		{
			EscapeDoorOpen(true);
		}
	}

	/// <summary> 中央部屋01移動クリックイベント </summary>
	public void OnRoom02Door()
	{
		EventLock(ToolBarType.All, true);
		StartCoroutine(this.IMoveFade(1));
	}

	/// <summary> 中央部屋01右移動クリックイベント </summary>
	public void OnRoom02RightDoor()
	{
		// Moves right only while "右いける" is true.
		if(Session.GetBoolean("右いける",false))
		{
			EventLock(ToolBarType.All, true);
			StartCoroutine(this.IMoveFade(2));
		}
	}

	/// <summary> 中央部屋02移動クリックイベント </summary>
	public void OnRoom03Door()
	{
		EventLock(ToolBarType.All, true);
		StartCoroutine(this.IMoveFade(3));
	}

	/// <summary> 中央部屋03移動クリックイベント </summary>
	public void OnRoom04Door()
	{
		EventLock(ToolBarType.All, true);
		StartCoroutine(this.IMoveFade(4));
	}

	/// <summary> 単独部屋04(クリアルーム)移動クリックイベント </summary>
	public void OnRoom05Door()
	{
		EventLock(ToolBarType.All, true);
		StartCoroutine(this.IMoveFade(5));
	}

	/// <summary> フェード移動 </summary>
	private IEnumerator IMoveFade(int stagenum)
	{
		// Same room table as stage 9, plus case 5, which returns to 単独部屋04 (map 9) as in IInit.
		// Any other stagenum changes nothing, and the toolbar is unlocked in every case.
		yield return CameraFade.Trans(0.4f, () =>
			{
				if(stagenum == 1)
				{
					GetUIManager.GetMap.MapChange(2);
					GetBgObj.ActiveStage("部屋01", "中央部屋01");
					GetUIManager.ToolBar.MovedLocation("部屋01");

					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

				}
				else if(stagenum == 2)
				{
					GetUIManager.GetMap.MapChange(3);
					GetBgObj.ActiveStage("部屋01_", "右部屋01");
					GetUIManager.ToolBar.MovedLocation("部屋01_");
					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
				}
				else if(stagenum == 3)
				{
					GetUIManager.GetMap.MapChange(5);
					GetBgObj.ActiveStage("部屋02", "中央部屋02");
					GetUIManager.ToolBar.MovedLocation("部屋02");
					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
				}
				else if(stagenum == 4)
				{
					GetUIManager.GetMap.MapChange(7);
					GetBgObj.ActiveStage("部屋03", "中央部屋03");
					GetUIManager.ToolBar.MovedLocation("部屋03");
					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false);
				}
				else if(stagenum == 5)
				{
					GetUIManager.GetMap.MapChange(9);
					GetBgObj.ActiveStage("部屋04", "単独部屋04");
					GetUIManager.ToolBar.MovedLocation("部屋04");

					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
				}
		});

		EventLock(ToolBarType.All, false);
	}

	#endregion
}
