/*
 * Runs a stage that opens with a quake event and ends when the orb is placed on the statue's arm.
 * IInit gathers the objects, wires both keypads to one checker, and hooks the door animation.
 * IFadeEnd then plays the opening sequence that shakes all three rooms. The puzzle steps share
 * Session flags: the box breaks from a rock collision, the mini pyramid and the frame are combined
 * into one item, and the keypad code opens the pyramid to reveal the orb. Placing the orb stops
 * the quake and sets IsCleared. The clear door then lowers, and its animation event starts the
 * clear screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;
using EscapeSystem.UI;

public class GameStage21 : BaseGameManager 
{
	#region 背景関係
	private IObjEvent bg_startdebris;
	private IObjEvent bg_itempyramid;
	private IObjEvent bg_box;
	private IObjEvent bg_boxbefore;
	private IObjEvent bg_boxafter;
	private IObjEvent bg_breakdebris;
	private IObjEvent bg_quakeleft;
	private IObjEvent bg_quakecenter;
	private IObjEvent bg_quakeright;
	private IObjEvent bg_doormask;
	private IObjEvent bg_clearlamp;

	private IObjEvent bg_rock01;
	private IObjEvent bg_rock02;	
	#endregion

	#region アップ画面
	private IObjEvent up_handdebris;
	private IObjEvent up_itemdebris;
	#endregion

	private Animator cleardoor;
	
	private QuakeRock rock01;
	private QuakeRock rock02;

	/// <summary>
	/// The code is compared in order, so 9, 5, 3 is accepted and 3, 5, 9 is not.
	/// </summary>
	private List<int> answers;
	public GameStage21()
	{
		answers = new List<int>(){9,5,3};
	}

	protected override IEnumerator IInit()
	{
		yield return StartCoroutine(base.IInit());

		GetUIManager.GetMap.MapChange(1);
		#region 背景初期化
		bg_startdebris	= GetBgObj.GetBgObjEvent("中央部屋01","オーブ手");
		bg_itempyramid	= GetBgObj.GetBgObjEvent("右部屋01","アイテムピラミッド");
		bg_box	= GetBgObj.GetBgObjEvent("右部屋01","木箱St21");
		bg_boxbefore	= GetBgObj.GetBgObjEvent("右部屋01","木箱前");
		bg_boxafter	= GetBgObj.GetBgObjEvent("右部屋01","木箱後");
		bg_breakdebris	= GetBgObj.GetBgObjEvent("中央部屋01","オーブ落ちた後");
		
		bg_quakeleft	= GetBgObj.GetBgObjEvent("左部屋01","左部屋揺れ01");
		bg_quakecenter	= GetBgObj.GetBgObjEvent("中央部屋01","中央部屋揺れ01");
		bg_quakeright	= GetBgObj.GetBgObjEvent("右部屋01","右部屋揺れ01");
		bg_doormask	= GetBgObj.GetBgObjEvent("中央部屋01","クリアドアマスク");
		bg_clearlamp	= GetBgObj.GetBgObjEvent("中央部屋01","クリアランプ");
		#endregion

		#region アップ画面初期化
		up_handdebris	= GetUpScreen.GetUpObjEvent("石像手St21","石像玉St21");
		up_itemdebris	= GetUpScreen.GetUpObjEvent("アイテムピラミッドオープンSt21","アイテムボール中");
		#endregion
		bg_rock01	= GetBgObj.GetBgObjEvent("右部屋01","岩01");
		bg_rock02	= GetBgObj.GetBgObjEvent("右部屋01","岩02");
		// The QuakeRock components are re-initialised on every background move in BgMovedEvent.
		rock01 = GetBgObj.GetBgObjEventComponent<QuakeRock>("右部屋01","岩01");
		rock02 = GetBgObj.GetBgObjEventComponent<QuakeRock>("右部屋01","岩02");
		
		// The door animation ends by calling DoorFinished, which starts the clear screen. In this
		// stage the door moves before the clear screen, not after.
		cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("中央部屋01","クリアドア");
		cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);	

		// Both keypad close-ups, with frame and without, report to the same TenkeyCheck, so either
		// one can solve the code.
		var frametenkey = GetUpScreen.GetUpObjComponent<InputTenkeySt21>("フレームありアップSt21","テンキーマネ");
		frametenkey.Init(TenkeyCheck);
		
		var tenkey = GetUpScreen.GetUpObjComponent<InputTenkeySt21>("フレームなしアップSt21","テンキーマネージャ");
		tenkey.Init(TenkeyCheck);					
		
		SetSerif();
	}
	
	/// <summary>
	/// The opening sequence is started, not awaited, so the base fade handling finishes first.
	/// </summary>
	protected override IEnumerator IFadeEnd()
	{
		yield return StartCoroutine(base.IFadeEnd());
		StartCoroutine(IEventStart());
	}

	/// <summary>
	/// Every room change hides the back arrow and resets both rocks.
	/// </summary>
	protected override void BgMovedEvent(string bgtag)
	{
		base.BgMovedEvent(bgtag);
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive( false, false );
		rock01.Init();
		rock02.Init();		
	}
	
	/// <summary>
	/// Shows the opening line, then locks input while the orb-hand debris moves for one second. The
	/// debris is then swapped for its fallen version and all three rooms start shaking. After 1.2
	/// seconds input is unlocked, the next line is shown, and the left and right arrows are
	/// enabled.
	/// </summary>
	private IEnumerator IEventStart()
	{
		yield return TextWindowShow("ステージ21","ステージ開始");
				
		EventLock(true);
		bg_startdebris.GetObjComponent<TweenPosition>().PlayForward();	
		
		yield return CoroutineCommon.Wait(1f);
		
		bg_startdebris.IsActive = false;		
		bg_breakdebris.IsActive = true;
		// These shaking tweens keep running until OnUpArm disables them.
		bg_quakeleft.GetObjComponent<TweenPosition>().PlayForward();	
		bg_quakecenter.GetObjComponent<TweenPosition>().PlayForward();	
		bg_quakeright.GetObjComponent<TweenPosition>().PlayForward();	
		
		yield return CoroutineCommon.Wait(1.2f);
		
		EventLock(false);
		
		TextWindowShow("ステージ21","水晶落ちた時");
		
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive( false, false );
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive( false, true );
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive( false, true );
	}


	/// <summary>
	/// Unlike stage 20, nothing here closes the dialogue or fades out. The door animation runs
	/// first, and DoorFinished starts the clear screen.
	/// </summary>
	protected override void EscapeDoorOpen(bool isfirst = true)
	{
		ClearDoorDown();

	}

	/// <summary>
	/// A wrong code of the right length is simply ignored. No lamp lights, no lock is taken, and
	/// the list is not cleared.
	/// </summary>
	private void TenkeyCheck(List<int> pushedkey)
	{
		if( pushedkey.Count == answers.Count )
		{
			if( MyExtention.ListEqual( pushedkey, answers ) )
			{
				ReceiveTenkey();				
			}
		}
	}


	private void ReceiveTenkey()
	{
		EventLock(true);
		Session.SetBoolean("テンキー正解", true);
		StartCoroutine( IPyramidOpen() );
	}

	/// <summary>
	/// After 0.8 seconds it shows the framed or unframed pyramid, depending on the "合成した" flag.
	/// Half a second later it shows the opened pyramid and unlocks input.
	/// </summary>
	IEnumerator IPyramidOpen()
	{
		yield return CoroutineCommon.Wait(0.8f);
		if( Session.GetBoolean("合成した", false) )
		{
			GetUpScreen.SelectShow("アイテムピラミッド枠St21");
			GetUpScreen.Show("アイテムピラミッド枠St21");		
		}
		else
		{
			GetUpScreen.SelectShow("アイテムピラミッドSt21");
			GetUpScreen.Show("アイテムピラミッドSt21");						
		}
		
		yield return CoroutineCommon.Wait(0.5f);
		GetUpScreen.Show("アイテムピラミッドオープンSt21");			
		EventLock(false);
	}


	/// <summary>
	/// The lock taken here is never released in this class; the next step is the stage-clear
	/// sequence.
	/// </summary>
	private void ClearDoorDown()
	{
		EventLock(true);
		bg_clearlamp.IsActive = true;
		bg_doormask.IsActive = true;
		cleardoor.Play("move");
	}
	void DoorFinished()
	{
		StartCoroutine(ClearMove());
	}
	IEnumerator ClearMove()
	{
		yield return CoroutineCommon.Wait(0.5f);
		yield return CameraFade.Trans( 1, 1f, () => {
			if( Singleton<AdManager>.Instance != null )
			{
				Singleton<AdManager>.Instance.BannerHide(string.Empty);
			}
			GetUIManager.GetStageClear.EventStart();				
		});
	}


	private void SetSerif()
	{
		var up_itempyramid = GetUpScreen.GetUpObj("アイテムピラミッドSt21");
		up_itempyramid.AddShowEvent(
			() => {	TextWindowShow("ステージ21","ピラミッド");	}
		);

		var up_itempyramidframe = GetUpScreen.GetUpObj("アイテムピラミッド枠St21");
		up_itempyramidframe.AddShowEvent(
			() => {	TextWindowShow("ステージ21","ピラミッド");	}
		);

		var up_toolframe = GetUpScreen.GetUpObj("アイテムフレームSt21");
		up_toolframe.AddShowEvent(
			() => {	TextWindowShow("ステージ21","木の道具");	}
		);

		var up_ball = GetUpScreen.GetUpObj("アイテムオーブSt21");
		up_ball.AddShowEvent(
			() => {	TextWindowShow("ステージ21","水晶");	}
		);

		var up_ballpedestal = GetUpScreen.GetUpObj("石像手St21");
		up_ballpedestal.AddShowEvent(
			() => {	TextWindowShow("ステージ21","腕");	}
		);
	}

	
	
	/// <summary>
	/// Public entry that other objects call. It swaps the box graphic, plays the "box" sound and
	/// sets "箱破壊", which OnBoxBreak needs before it gives the frame.
	/// </summary>
	public void RockCollision()
	{
		bg_boxbefore.IsActive = false;
		bg_boxafter.IsActive = true;
		AudioController.Play("box");
		TextWindowShow("ステージ21","木箱壊した時");
		Session.SetBoolean("箱破壊", true);
	}
	
	public void OnMiniPyramid()
	{
		GetItem.ItemGet("item_21_pyramid_01", "アイテムピラミッドSt21", false);
		GetUpScreen.Show("アイテムピラミッドSt21");		
		bg_itempyramid.IsActive = false;
	}
	
	public void OnBoxBreak()
	{
		if( Session.GetBoolean("箱破壊", false) )
		{
			GetItem.ItemGet("item_21_triangle", "アイテムフレームSt21", false);
			GetUpScreen.Show("アイテムフレームSt21");		
			bg_box.IsActive = false;
		}
	}

	/// <summary>
	/// Branches in priority order. If the frame flag is set, the two items are combined into the
	/// framed pyramid. Otherwise, if the code is already solved, the open pyramid is shown.
	/// Otherwise the keypad without a frame is shown.
	/// </summary>
	public void OnUpMiniPyramid()
	{
		if( Session.GetBoolean("アイテムフレームSt21", false) )
		{
			GetItem.ItemUsed("アイテムピラミッドSt21");
			GetItem.ItemUsed("アイテムフレームSt21");
			GetItem.ItemGet("item_21_pyramid_02", "アイテムピラミッド枠St21", false);
			
			GetUpScreen.SelectShow("アイテムピラミッド枠St21");
			GetUpScreen.Show("アイテムピラミッド枠St21");		
			Session.SetBoolean("合成した", true);	
		}
		else if( Session.GetBoolean("テンキー正解", false) )
		{
			GetUpScreen.Show("アイテムピラミッドオープンSt21");	
		}
		else
		{
			GetUpScreen.Show("フレームなしアップSt21");			
		}
	}

	/// <summary>
	/// Covers the frame being used on the pyramid, the reverse of OnUpMiniPyramid. Both paths use
	/// up both items and set "合成した".
	/// </summary>
	public void OnUpTriangle()
	{
		if( Session.GetBoolean("アイテムピラミッドSt21", false) )
		{
			GetItem.ItemUsed("アイテムピラミッドSt21");
			GetItem.ItemUsed("アイテムフレームSt21");
			GetItem.ItemGet("item_21_pyramid_02", "アイテムピラミッド枠St21", false);
			GetUpScreen.SelectShow("アイテムピラミッド枠St21");
			GetUpScreen.Show("アイテムピラミッド枠St21");		
			Session.SetBoolean("合成した", true);
		}
	}

	/// <summary>
	/// Once the code is solved, this skips the framed keypad and shows the opened pyramid.
	/// </summary>
	public void OnUpMiniPyramidFrame()
	{
		if( Session.GetBoolean("テンキー正解", false) )
		{
			GetUpScreen.Show("アイテムピラミッドオープンSt21");	
		}
		else
		{
			GetUpScreen.Show("フレームありアップSt21");
		}
	}

	/// <summary>
	/// Hides the orb in the opened pyramid so it can only be collected once.
	/// </summary>
	public void OnBall()
	{
		GetItem.ItemGet("item_21_ball", "アイテムオーブSt21", false);
		GetUpScreen.Show("アイテムオーブSt21");		
		up_itemdebris.IsActive = false;
	}

	public void OnArm()
	{
		GetUpScreen.Show("石像手St21");		
	}

	/// <summary>
	/// Placing the orb disables all three quake tweens and removes both rocks. IsCleared then lets
	/// OnClearDoor start the door sequence.
	/// </summary>
	public void OnUpArm()
	{
		if( Session.GetBoolean("アイテムオーブSt21", false) )
		{
			GetItem.ItemUsed("アイテムオーブSt21");
			up_handdebris.IsActive = true;
			bg_quakeleft.GetObjComponent<TweenPosition>().enabled = false;
			bg_quakecenter.GetObjComponent<TweenPosition>().enabled = false;
			bg_quakeright.GetObjComponent<TweenPosition>().enabled = false;

			bg_rock01.IsActive = false;
			bg_rock02.IsActive = false;				
			IsCleared = true;
		}
	}

	
	/// <summary>
	/// Taps before the orb is placed are ignored.
	/// </summary>
	public void OnClearDoor()
	{
		if( IsCleared )
		{
			EscapeDoorOpen();
		}
	}
}
