/*
 * Runs one escape stage. IInit places the player in 部屋05, looks up each background and close-up
 * object by its name, and wires up the keypad callback, the final door's animation event and the
 * text shown for each close-up. The public On... handlers are the entry points for taps. They
 * share progress through Session flags and a few fields, so many steps do nothing until an earlier
 * step has set a flag. In this way the pedestal key opens the box, the box's driver removes four
 * screws and that frees the lid. The end door then starts an ending, and which ending depends on
 * whether OnPlug ran.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EscapeSystem;
using UI;


/// <summary>
/// ゲーム処理のClassファイル
/// </summary>
public class GameStage25 : BaseGameManager
{
	/// <summary>
	/// 部屋を揺らすアニメーションオブジェクト
	/// </summary>
	IObjEvent bg_quakeleft01;//左
	/// <summary>
	/// Each quake object carries a TweenPosition. The first OnUpArm call starts it, and a later
	/// call disables it.
	/// </summary>
	IObjEvent bg_quakecenter01;//中央
	IObjEvent bg_quakeright01;//右
	IObjEvent bg_quake02;//左奥
	IObjEvent bg_quake03; //中央上
	IObjEvent bg_quakeleft04;//左
	IObjEvent bg_quakecenter04;//中央
	IObjEvent bg_quakeright04;//右
	IObjEvent bg_quake05;//中央
	/// <summary>
	/// 岩
	/// </summary>
	IObjEvent bg_rock;//玉置く
	IObjEvent bg_minirock; //小さい岩
	/// <summary>
	/// エンディング
	/// </summary>
	IObjEvent bg_bad;//バッド
	IObjEvent bg_thx;//thxフィルム
	IObjEvent bg_true;//Trueフィルム
	/// <summary>
	/// 丸いアートオブジェクト(左部屋)
	/// </summary>
	IObjEvent bg_leftwing;//左
	IObjEvent bg_rightwing;//右
	IObjEvent bg_darkness;//暗闇
	IObjEvent bg_dark;//うっすら
	IObjEvent bg_mark01;//左
	IObjEvent bg_mark02;//右
	IObjEvent bg_mark03;//暗闇
	/// <summary>
	/// 石像玉
	/// </summary>
	IObjEvent bg_statueball;
	/// <summary>
	/// These are background and close-up copies of the statue's ball; OnUpArm always sets both to
	/// the same visibility.
	/// </summary>
	IObjEvent up_statueball;
	/// <summary>
	/// 地面の穴に入ってるネジ
	/// </summary>
	IObjEvent up_screw00;//左
	/// <summary>
	/// Each screw is hidden by its own OnScrew handler, which also adds one to screwcnt.
	/// </summary>
	IObjEvent up_screw01;//左
	IObjEvent up_screw02;//右
	IObjEvent up_screw03;//右
	/// <summary>
	/// 蓋
	/// </summary>
	IObjEvent up_holelid;//蓋
	/// <summary>
	/// OnPlug swaps these two: it hides up_plugoff and shows up_plugon.
	/// </summary>
	IObjEvent up_plugoff;//蓋
	IObjEvent up_plugon;//蓋
	/// <summary>
	/// 台座
	/// </summary>
	IObjEvent up_pedstallid;//台座の蓋
	/// <summary>
	/// OnItemKey hides this once the key has been taken.
	/// </summary>
	IObjEvent up_itemkey;//台座中の鍵
	/// <summary>
	/// 箱
	/// </summary>
	IObjEvent up_itemdriver;//箱中のドライバー
	/// <summary>
	/// 最後の扉
	/// </summary>
	Animator cleardoor;
	/// <summary>
	/// 穴に入ったネジの数
	/// </summary>
	int screwcnt;
	/// <summary>
	/// 丸いアートのフラグ
	/// </summary>
	bool leftflg, rightflg;
	/// <summary>
	/// テンキーの答え
	/// </summary>
	List<int> answers = new List<int>() { 0, 6, 4, 2, 8 };


	/// <summary>
	/// 初期化
	/// </summary>
	protected override IEnumerator IInit()
	{
		// The base initialization runs to completion before any of the object lookups below.
		yield return StartCoroutine(base.IInit());


		//マップ、バー等
		GetUIManager.GetMap.MapChange(8);
		// This is the starting position; map 8 and these arrow settings match the stagenum 4
		// branch of IMoveFade.
		GetUIManager.ToolBar.MovedLocation("部屋05");
		GetBgObj.ActiveStage("部屋05", "単独部屋05");
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

		/*** BgObj ***/

		//部屋を揺らすアニメーションオブジェクト
		bg_quakeleft01 = GetBgObj.GetBgObjEvent("左部屋01", "左部屋揺れ01");
		bg_quakecenter01 = GetBgObj.GetBgObjEvent("中央部屋01", "中央部屋揺れ01");
		bg_quakeright01 = GetBgObj.GetBgObjEvent("右部屋01", "右部屋揺れ01");
		bg_quake02 = GetBgObj.GetBgObjEvent("単独部屋02", "単独部屋揺れ02");
		bg_quake03 = GetBgObj.GetBgObjEvent("単独部屋03", "単独部屋揺れ03");
		bg_quakeleft04 = GetBgObj.GetBgObjEvent("左部屋04", "左部屋揺れ04");
		bg_quakecenter04 = GetBgObj.GetBgObjEvent("中央部屋04", "中央部屋揺れ04");
		bg_quakeright04 = GetBgObj.GetBgObjEvent("右部屋04", "右部屋揺れ04");
		bg_quake05 = GetBgObj.GetBgObjEvent("単独部屋05", "単独部屋揺れ05");
		//岩
		bg_rock = GetBgObj.GetBgObjEvent("単独部屋05", "扉前岩St25");
		bg_minirock = GetBgObj.GetBgObjEvent("単独部屋05", "小さな岩St25");
		//エンディング
		bg_bad = GetBgObj.GetBgObjEvent("単独部屋06", "バッド");
		bg_thx = GetBgObj.GetBgObjEvent("単独部屋06", "出口メッセージ");
		bg_true = GetBgObj.GetBgObjEvent("単独部屋06", "トゥルー");
		//丸いアートオブジェクト(左部屋)
		bg_leftwing = GetBgObj.GetBgObjEvent("左部屋01", "左鳥羽St22");
		bg_rightwing = GetBgObj.GetBgObjEvent("左部屋01", "右鳥羽St22");
		bg_darkness = GetBgObj.GetBgObjEvent("左部屋01", "真っ暗");
		bg_dark = GetBgObj.GetBgObjEvent("左部屋01", "暗い");
		bg_mark01 = GetBgObj.GetBgObjEvent("左部屋01", "マーク01");
		bg_mark02 = GetBgObj.GetBgObjEvent("左部屋01", "マーク02");
		bg_mark03 = GetBgObj.GetBgObjEvent("左部屋01", "マーク03");
		//石像玉
		bg_statueball = GetBgObj.GetBgObjEvent("中央部屋01", "石像玉");


		/*** UpObj ***/

		//地面の穴に入ってるネジ
		up_screw00 = GetUpScreen.GetUpObjEvent("地面穴St25", "ネジ00");
		up_screw01 = GetUpScreen.GetUpObjEvent("地面穴St25", "ネジ01");
		up_screw02 = GetUpScreen.GetUpObjEvent("地面穴St25", "ネジ02");
		up_screw03 = GetUpScreen.GetUpObjEvent("地面穴St25", "ネジ03");
		//蓋
		up_holelid = GetUpScreen.GetUpObjEvent("地面穴St25", "蓋St25");
		up_plugoff = GetUpScreen.GetUpObjEvent("地面穴St25", "コンセントオフ");
		up_plugon = GetUpScreen.GetUpObjEvent("地面穴St25", "コンセントオン");
		//石像の玉
		up_statueball = GetUpScreen.GetUpObjEvent("石像手St25", "石像玉St25");
		//台座
		up_pedstallid = GetUpScreen.GetUpObjEvent("台座St25", "台座蓋St25");
		up_itemkey = GetUpScreen.GetUpObjEvent("台座St25", "鍵St25");
		//箱
		up_itemdriver = GetUpScreen.GetUpObjEvent("箱開けSt25", "アイテムドライバーSt25");

		//最後の扉、アニメーション終了で呼ぶ
		cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋06", "クリアドア");
		// ClearDoorDown plays this Animator. DoorFinished, registered here, is what leads on to
		// ClearMove and the ending.
		cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);
		
		//テンキーから知らせ貰うデリゲート受け取り
		TenkeySt25 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt25>("テンキーSt25", "テンキーマネSt25");
		// The keypad reports the digits pressed so far through TenkeyCheck.
		tenkey.Init(TenkeyCheck);

		//セリフ
		SetSerif();

	}


	/// <summary>
	/// 始まり
	/// </summary>
	protected override IEnumerator IFadeEnd()
	{
		yield return StartCoroutine(base.IFadeEnd());

		// This reapplies the same arrow setup as IInit, after the base fade-in has finished.
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

	}


	/// <summary>
	/// This overrides the base method with an empty body, so a call to it does nothing on this
	/// stage.
	/// </summary>
	protected override void EscapeDoorOpen (bool isfirst = true)
	{
	}
		

	/// <summary>
	/// テンキーの入力チェック (st25)
	/// </summary>
	void TenkeyCheck(List<int> pushedkey)
	{
		// Nothing happens until the keypad has sent as many digits as answers holds, which is
		// five. For example, after three presses the count is 3 and the call returns at once.
		if (pushedkey.Count == answers.Count)
		{
			if (pushedkey.ListEqual(answers))
			{
				ReceiveTenkey();
			}
			else
			{
				// On a wrong code, input is locked, the passed list is emptied in place so the
				// next entry starts fresh, and IBoxMiss unlocks input half a second later.
				EventLock(true);
				pushedkey.Clear();
				StartCoroutine(IBoxMiss());

			}
		}
	}


	/// <summary>
	/// テンキー正解
	/// </summary>
	void ReceiveTenkey()
	{
		// Input is locked for the pedestal sequence; IPedstalOpen releases it about 2 seconds
		// later (0.8 + 1.2).
		EventLock(true);
		StartCoroutine(IPedstalOpen());
	}


	/// <summary>
	/// テンキー正解から
	/// </summary>
	IEnumerator IPedstalOpen()
	{
		yield return CoroutineCommon.Wait(.8f);
		GetUpScreen.SelectShow("台座St25");
		GetUpScreen.Show("台座St25");
		// Collision is switched off on the lid before its tween plays.
		up_pedstallid.IsColl = false;
		up_pedstallid.GetObjComponent<TweenPosition>().PlayForward();
		yield return CoroutineCommon.Wait(1.2f);
		EventLock(false);
	}


	/// <summary>
	/// テンキー間違い
	/// </summary>
	IEnumerator IBoxMiss()
	{
		// There is a half-second pause before the keypad's BoxMiss runs, and input stays locked
		// until it finishes.
		yield return CoroutineCommon.Wait(.5f);
		// The keypad component is looked up again by the same names used in IInit, rather than
		// being kept in a field.
		TenkeySt25 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt25>("テンキーSt25", "テンキーマネSt25");
		tenkey.BoxMiss();
		EventLock(false);
	}



	/// <summary>
	/// 扉、下がる
	/// </summary>
	void ClearDoorDown()
	{
		// Input stays locked from this point; nothing later in this class unlocks it.
		EventLock(true);
		cleardoor.Play("move");
	}

	void DoorFinished()
	{
		StartCoroutine(ClearMove());
	}

	IEnumerator ClearMove()
	{
		// Waits half a second after the door animation, hides the banner if an AdManager instance
		// exists, then starts the ending.
		yield return CoroutineCommon.Wait(.5f);
		if (AdManager.Instance != null)
			AdManager.Instance.BannerHide(string.Empty);
		StartCoroutine(IEndingStart());
	}
		
	/// <summary>
	/// セリフ
	/// </summary>
	void SetSerif()
	{
		var pedestal = GetUpScreen.GetUpObj("台座St25");
		// Each AddShowEvent callback opens a text window whenever that close-up is shown.
		pedestal.AddShowEvent(() => { TextWindowShow("ステージ25", "台座"); });

		var key = GetUpScreen.GetUpObj("アイテム鍵St25");
		key.AddShowEvent(() => { TextWindowShow("ステージ25", "鍵"); });

		var box = GetUpScreen.GetUpObj("箱St25");
		box.AddShowEvent(() => { TextWindowShow("ステージ25", "岩の裏_箱"); });

		var driver = GetUpScreen.GetUpObj("アイテムドライバーSt25");
		driver.AddShowEvent(() => { TextWindowShow("ステージ25", "ドライバー"); });

		var hole = GetUpScreen.GetUpObj("地面穴St25");
		hole.AddShowEvent(() => 
			{
				// The flag is read each time the close-up is shown, so the text changes once
				// OnHoleLid has set it.
				if (Session.GetBoolean("蓋開けた", false))
				{
					TextWindowShow("ステージ25", "蓋の開いた穴");
				}
				else
				{
					TextWindowShow("ステージ25", "地面の模様");
				}
			});

		// The orb close-up reuses the stage 21 text.
		var orb = GetUpScreen.GetUpObj("アイテムオーブSt21");
		orb.AddShowEvent(() => { TextWindowShow("ステージ21", "水晶"); });
	}


	/// <summary>
	/// 部屋左側
	/// </summary>
	public void OnWingLeft()
	{
		// The wing's visibility and leftflg are flipped together, so they stay in step as long as
		// only this method changes them.
		bg_leftwing.IsActive = !bg_leftwing.IsActive;
		leftflg = !leftflg;
		DarkActive();
	}


	/// <summary>
	/// 部屋右側
	/// </summary>
	public void OnWingRight()
	{
		bg_rightwing.IsActive = !bg_rightwing.IsActive;
		rightflg = !rightflg;
		DarkActive();
	}


	/// <summary>
	/// なんちゃってアートが暗闇になるかならないか
	/// </summary>
	void DarkActive()
	{
		// With both flags set, full darkness and all three marks show. With one flag set, only the
		// dim overlay shows. With neither set, everything is off. For example, left on and right
		// off gives the dim overlay and hides the bottom toolbar; toggling right on then switches
		// to full darkness. The bottom toolbar comes back only in the last case.
		if (leftflg && rightflg)
		{
			bg_darkness.IsActive = true;
			bg_dark.IsActive = false;
			bg_mark01.IsActive = true;
			bg_mark02.IsActive = true;
			bg_mark03.IsActive = true;
			GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, false);
		}
		else if (leftflg || rightflg)
		{
			bg_darkness.IsActive = false;
			bg_dark.IsActive = true;
			bg_mark01.IsActive = false;
			bg_mark02.IsActive = false;
			bg_mark03.IsActive = false;
			GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, false);
		}
		else
		{
			bg_darkness.IsActive = false;
			bg_dark.IsActive = false;
			bg_mark01.IsActive = false;
			bg_mark02.IsActive = false;
			bg_mark03.IsActive = false;
			GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, true);
		}
	}



	/// <summary>
	/// 岩、掴んでる右手
	/// </summary>
	public void OnWallFrontStone()
	{
	}


	/// <summary>
	/// 石像の腕
	/// </summary>
	public void OnArm()
	{
		GetUpScreen.Show("石像手St25");
	}


	/// <summary>
	/// 石像手、玉取る
	/// </summary>
	public void OnUpArm()
	{
		// The first call, while "王の怒り" is unset, hands over the orb, hides both copies of the
		// ball, starts all nine quake tweens and hides bg_rock.
		if (!Session.GetBoolean("王の怒り", false))
		{
			GetItem.ItemGet("item_21_ball", "アイテムオーブSt21", false);
			GetUpScreen.Show("アイテムオーブSt21");
			bg_statueball.IsActive = false;
			up_statueball.IsActive = false;
			Session.SetBoolean("王の怒り", true);
			bg_quakeleft01.GetObjComponent<TweenPosition>().PlayForward();
			bg_quakecenter01.GetObjComponent<TweenPosition>().PlayForward();
			bg_quakeright01.GetObjComponent<TweenPosition>().PlayForward();
			bg_quake02.GetObjComponent<TweenPosition>().PlayForward();
			bg_quake03.GetObjComponent<TweenPosition>().PlayForward();
			bg_quakeleft04.GetObjComponent<TweenPosition>().PlayForward();
			bg_quakecenter04.GetObjComponent<TweenPosition>().PlayForward();
			bg_quakeright04.GetObjComponent<TweenPosition>().PlayForward();
			bg_quake05.GetObjComponent<TweenPosition>().PlayForward();
			bg_rock.IsActive = false;
		}
		else if (Session.GetBoolean("アイテムオーブSt21", false))
		{
			// Later calls act only while the session flag under the orb's ItemGet key is set. They
			// spend the orb, bring the ball back and disable each quake tween component, which
			// halts the shaking.
			GetItem.ItemUsed("アイテムオーブSt21");
			bg_statueball.IsActive = true;
			up_statueball.IsActive = true;
			Session.SetBoolean("王の怒り", true);
			bg_quakeleft01.GetObjComponent<TweenPosition>().enabled = false;
			bg_quakecenter01.GetObjComponent<TweenPosition>().enabled = false;
			bg_quakeright01.GetObjComponent<TweenPosition>().enabled = false;
			bg_quake02.GetObjComponent<TweenPosition>().enabled = false;
			bg_quake03.GetObjComponent<TweenPosition>().enabled = false;
			bg_quakeleft04.GetObjComponent<TweenPosition>().enabled = false;
			bg_quakecenter04.GetObjComponent<TweenPosition>().enabled = false;
			bg_quakeright04.GetObjComponent<TweenPosition>().enabled = false;
			bg_quake05.GetObjComponent<TweenPosition>().enabled = false;
		}
	}


	/// <summary>
	/// 台座
	/// </summary>
	public void OnPedestal()
	{
		GetUpScreen.Show("台座St25");
	}


	/// <summary>
	/// 台座、蓋取る
	/// </summary>
	public void OnUpPedstal()
	{
		GetUpScreen.Show("テンキーSt25");
	}


	/// <summary>
	/// 台座、鍵取る
	/// </summary>
	public void OnItemKey()
	{
		// The key is registered under アイテム鍵St25, the same key that OnUpBox and OnEndDoor check
		// later.
		GetItem.ItemGet("item_25_key", "アイテム鍵St25", false);
		GetUpScreen.Show("アイテム鍵St25");
		up_itemkey.IsActive = false;
	}


	/// <summary>
	/// 壁に埋まった岩
	/// </summary>
	public void OnMiniRock()
	{
		// This only hides the small rock; no flag records it.
		bg_minirock.IsActive = false;
	}


	/// <summary>
	/// 岩に隠された箱
	/// </summary>
	public void OnBox()
	{
		GetUpScreen.Show("箱St25");
	}
	public void OnUpBox()
	{
		// Opening the box takes two taps. With the key held, the first tap spends it and sets
		// 宝箱開け; a later tap shows the open box and plays the driver's tween. Without the key or
		// the flag, nothing happens.
		if (Session.GetBoolean("宝箱開け", false))
		{
			GetUpScreen.SelectShow("箱開けSt25");
			GetUpScreen.Show("箱開けSt25");
			up_itemdriver.GetObjComponent<TweenPosition>().PlayForward();
		}
		else if (Session.GetBoolean("アイテム鍵St25", false))
		{
			GetItem.ItemUsed("アイテム鍵St25");
			Session.SetBoolean("宝箱開け", true);
		}
	}
	public void OnUpBoxOpen()
	{
		// Switches back to the 箱St25 view that OnBox shows.
		GetUpScreen.SelectShow("箱St25");
		GetUpScreen.Show("箱St25");
	}
	public void OnItemDriver()
	{
		// Each OnScrew handler checks the driver's session key.
		GetItem.ItemGet("item_25_driver", "アイテムドライバーSt25", false);
		GetUpScreen.Show("アイテムドライバーSt25");
		up_itemdriver.IsActive = false;
	}


	/// <summary>
	/// なぜか空いてる床の穴
	/// </summary>
	public void OnHole()
	{
		GetUpScreen.Show("地面穴St25");
	}
	public void OnScrew00()
	{
		// This needs the driver. Each tap hides this screw and adds one to screwcnt. When the
		// count reaches 4, the driver is spent and ネジ外した is set, which OnHoleLid requires.
		// screwcnt lives only in this object, not in Session.
		if (Session.GetBoolean("アイテムドライバーSt25", false))
		{
			up_screw00.IsActive = false;
			screwcnt += 1;
			if (screwcnt >= 4)
			{
				GetItem.ItemUsed("アイテムドライバーSt25");
				Session.SetBoolean("ネジ外した", true);
			}
		}
	}
	public void OnScrew01()
	{
		// Follows the same rule as OnScrew00.
		if (Session.GetBoolean("アイテムドライバーSt25", false))
		{
			up_screw01.IsActive = false;
			screwcnt += 1;
			if (screwcnt >= 4)
			{
				GetItem.ItemUsed("アイテムドライバーSt25");
				Session.SetBoolean("ネジ外した", true);
			}
		}
	}
	public void OnScrew02()
	{
		// Follows the same rule as OnScrew00.
		if (Session.GetBoolean("アイテムドライバーSt25", false))
		{
			up_screw02.IsActive = false;
			screwcnt += 1;
			if (screwcnt >= 4)
			{
				GetItem.ItemUsed("アイテムドライバーSt25");
				Session.SetBoolean("ネジ外した", true);
			}
		}
	}
	public void OnScrew03()
	{
		// Follows the same rule as OnScrew00.
		if (Session.GetBoolean("アイテムドライバーSt25", false))
		{
			up_screw03.IsActive = false;
			screwcnt += 1;
			if (screwcnt >= 4)
			{
				GetItem.ItemUsed("アイテムドライバーSt25");
				Session.SetBoolean("ネジ外した", true);
			}
		}
	}
	public void OnHoleLid()
	{
		// The lid comes off only after the screw count has reached four; 蓋開けた then changes the
		// hole's text in SetSerif.
		if (Session.GetBoolean("ネジ外した", false))
		{
			up_holelid.IsActive = false;
			Session.SetBoolean("蓋開けた", true);
		}
	}
	public void OnPlug()
	{
		// This has no flag check of its own. It switches the plug, replaces the bad message with
		// the two true-ending objects, marks the stage cleared and sets トゥルーエンド, which
		// IEndingStart reads to choose ED.
		up_plugoff.IsActive = false;
		up_plugon.IsActive = true;
		bg_bad.IsActive = false;
		bg_thx.IsActive = true;
		bg_true.IsActive = true;
		IsCleared = true;
		Session.SetBoolean("トゥルーエンド", true);
	}


	/// <summary>
	/// エンディングの扉
	/// </summary>
	public void OnEndDoor()
	{
		// Once IsCleared is true, set either by OnPlug or by an earlier key use here, a tap lowers
		// the door and starts the ending. Before that, holding the key spends it, shows the bad
		// message and sets IsCleared, so the next tap opens the door into ED_BAD unless OnPlug has
		// run.
		if (IsCleared)
		{
			ClearDoorDown();
		}
		else if (Session.GetBoolean("アイテム鍵St25", false))
		{
			GetItem.ItemUsed("アイテム鍵St25");
			bg_bad.IsActive = true;
			IsCleared = true;
			AudioController.Play("key");
		}
	}


	/// <summary>
	/// 部屋移動
	/// </summary>
	public void OnRoom02Door()
	{
		// Each room door locks every toolbar and starts a fade; IMoveFade unlocks them after the
		// fade.
		EventLock(ToolBarType.All, true);
		StartCoroutine(IMoveFade(1));
	}
	public void OnRoom03Door()
	{
		EventLock(ToolBarType.All, true);
		StartCoroutine(IMoveFade(2));
	}
	public void OnRoom04Door()
	{
		EventLock(ToolBarType.All, true);
		StartCoroutine(IMoveFade(3));
	}
	public void OnRoom05Door()
	{
		EventLock(ToolBarType.All, true);
		StartCoroutine(IMoveFade(4));
	}
	public void OnRoom06Door()
	{
		EventLock(ToolBarType.All, true);
		StartCoroutine(IMoveFade(5));
	}
	IEnumerator IMoveFade(int stagenum)
	{
		// The lambda is passed to a 0.4 s CameraFade.Trans. stagenum maps as follows: 1 to 部屋02
		// with map 3, 2 to 部屋03 with map 4, 3 to 部屋04 with map 6, 4 to 部屋05 with map 8, and 5 to
		// 部屋06 with map 9. Any other value changes nothing, but the fade and unlock still happen.
		yield return CameraFade.Trans(.4f, 
			() =>
			{
				if(stagenum == 1)
				{
					GetUIManager.GetMap.MapChange(3);
					GetBgObj.ActiveStage("部屋02", "単独部屋02");
					GetUIManager.ToolBar.MovedLocation("部屋02");
					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
				}
				else if(stagenum == 2)
				{
					GetUIManager.GetMap.MapChange(4);
					GetBgObj.ActiveStage("部屋03", "単独部屋03");
					GetUIManager.ToolBar.MovedLocation("部屋03");
					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
				}
				else if(stagenum == 3)
				{
					GetUIManager.GetMap.MapChange(6);
					GetBgObj.ActiveStage("部屋04", "中央部屋04");
					GetUIManager.ToolBar.MovedLocation("部屋04");
					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
					// 部屋04 is the only room that passes true as the second SetActive argument for
					// the left and right arrows.
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
				}
				else if(stagenum == 4)
				{
					GetUIManager.GetMap.MapChange(8);
					GetBgObj.ActiveStage("部屋05", "単独部屋05");
					GetUIManager.ToolBar.MovedLocation("部屋05");
					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
				}
				else if(stagenum == 5)
				{
					GetUIManager.GetMap.MapChange(9);
					GetBgObj.ActiveStage("部屋06", "単独部屋06");
					GetUIManager.ToolBar.MovedLocation("部屋06");
					GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
					GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
					GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
				}
			});
		// This runs after the CameraFade.Trans coroutine has ended.
		EventLock(ToolBarType.All, false);
	}


	/// <summary>
	/// エンディングへ移動演出 ED or ED_BAD
	/// </summary>
	IEnumerator IEndingStart()
	{
		//クリア送信
		var clearstage = new ActTransmission.PostData("clearstage", 25);
		// The clear report is started as a separate coroutine and is not waited on.
		StartCoroutine(ActTransmission.DataTransmission.LogToServer(false, clearstage));

		//クリアキープ
		string cleartag = PublicMethod.StringBuild("ステージ25_クリア");
		// The clear key is stored as 1 in PlayerPrefs before any of the waits below.
		PlayerPrefs.SetInt(cleartag, 1);

		//岩移動開始
		yield return new WaitForSeconds(.05f);
		// Polls Time.realtimeSinceStartup each frame until more than 0.5 s of real time has
		// passed, so this pause ignores Time.timeScale, unlike the WaitForSeconds calls around it.
		float starttime = Time.realtimeSinceStartup;			// 現在時刻
		float diff = Time.realtimeSinceStartup - starttime;
		float interval = .5f;
		while (diff <= interval) {
			yield return null;
			diff = Time.realtimeSinceStartup - starttime;
		}

		//完全クリア
		yield return new WaitForSeconds(.05f);
		IsCleared = true;

		//クレジットフェードへ
		yield return new WaitForSeconds(.05f);
		CameraFade.IsLoadingTextShow = false;
		CameraFade.IsFadeLock = true;
		yield return new WaitForSeconds(.1f);
		// Only OnPlug sets トゥルーエンド; without it, the ED_BAD scene is loaded.
		if(Session.GetBoolean("トゥルーエンド", false))
		{
			// Both endings use the same 2 s transition with the same 0.1 s argument.
			yield return CameraFade.Trans(2f, "ED", .1f);
		}
		else
		{
			yield return CameraFade.Trans(2f, "ED_BAD", .1f);
		}
	}



}
