/*
 * Runs one stage of the escape game, set in room 05. IInit looks up the scene objects, hooks the
 * clear door's animation event and the keypad callback, and registers the dialogue lines. Each
 * public On* handler reacts to a tap by opening a close-up, giving or using an item, or starting a
 * timed coroutine. Session flags tie the steps together: solving the keypad opens the box, the
 * jewel on the pedestal opens the door, and burning the web sets IsCleared. Coroutines lock input
 * with EventLock(true) and unlock it only once their animation timing is done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;
using EscapeSystem.UI;

public class GameStage20 : BaseGameManager 
{
	private IObjEvent bg_pedestalafter;
	private IObjEvent bg_spidernet;

	private IObjEvent bg_collectionnet;
	private IObjEvent bg_collection04;
	private IObjEvent bg_collectionfire;
	
	private IObjEvent up_itemjewel;
	private IObjEvent up_pedestaljewel;
	private IObjEvent up_spidernet;
	private IObjEvent up_spiderfire;
	private IObjEvent up_oklamp;
	private IObjEvent up_nglamp;

	private Animator cleardoor;
	

	/// <summary>
	/// The keypad code is compared in order. It holds three entries, so TenkeyCheck only judges an
	/// entry once three keys have been pressed.
	/// </summary>
	private List<int> answers;
	public GameStage20()
	{
		answers = new List<int>(){0,2,6};
	}


	protected override IEnumerator IInit()
	{
		// The base setup has to finish before the room is activated and objects are looked up by
		// name, so it is awaited rather than started on its own.
		yield return StartCoroutine(base.IInit());

		GetUIManager.GetMap.MapChange(8);
		GetUIManager.ToolBar.MovedLocation("部屋05");	
		
		GetBgObj.ActiveStage("部屋05", "単独部屋05");
				
		// In the single room 05 only the back arrow is enabled; the left and right arrows are
		// turned off.
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive( false, true );
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive( false, false );
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive( false, false );

		bg_pedestalafter= GetBgObj.GetBgObjEvent("単独部屋05","台座後St20");
		bg_spidernet	= GetBgObj.GetBgObjEvent("単独部屋05","蜘蛛の巣St20");
		bg_collectionnet	= GetBgObj.GetBgObjEvent("左部屋02","コレクション蜘蛛の巣");
		bg_collection04	= GetBgObj.GetBgObjEvent("左部屋02","コレクション04");
		bg_collectionfire	= GetBgObj.GetBgObjEvent("左部屋02","コレクション炎");

		up_itemjewel	= GetUpScreen.GetUpObjEvent("箱開St20","アイテム宝石St20");
		up_pedestaljewel	= GetUpScreen.GetUpObjEvent("台座St20","台座後St20");
		up_spidernet	= GetUpScreen.GetUpObjEvent("ドアSt20","糸タップSt20");
		up_spiderfire	= GetUpScreen.GetUpObjEvent("ドアSt20","松明使用後");
		
		up_oklamp	= GetUpScreen.GetUpObjEvent("テンキーSt20","ランプOK");
		up_nglamp	= GetUpScreen.GetUpObjEvent("テンキーSt20","ランプNG");

		// The door Animator's AddEventDelegate calls DoorFinished, and that is the only place
		// where the lock taken by IDoorOpen is released.
		cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋05","クリアドア");
		cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);	

		// From here on the keypad reports its pressed keys to TenkeyCheck.
		var tenkey = GetUpScreen.GetUpObjComponent<TenkeySt20>("テンキーSt20","テンキーマネージャ");
		tenkey.Init(TenkeyCheck);		
		
		SetSerif();
	}
	
	protected override IEnumerator IFadeEnd()
	{
		// The arrow states are set again once the fade has ended, so the single-room layout holds
		// after the base fade logic has run.
		yield return StartCoroutine(base.IFadeEnd());
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive( false, true );
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive( false, false );
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive( false, false );
	}

	/// <summary>
	/// Closes any open dialogue and then runs the clear sequence. Here the door has already opened
	/// in IDoorOpen, so this override only hands over to the clear screen.
	/// </summary>
	protected override void EscapeDoorOpen(bool isfirst = true)
	{
		GetUIManager.GetTextWindow.OnClose();
		StartCoroutine(ClearMove());
	}

	IEnumerator ClearMove()
	{
		yield return CoroutineCommon.Wait(0.5f);
		// Waits half a second, then fades the camera. The callback hides the ad banner, but only
		// when an AdManager instance exists, and then starts the stage-clear screen.
		yield return CameraFade.Trans( 1, 1f, () => {
			if( Singleton<AdManager>.Instance != null )
			{
				Singleton<AdManager>.Instance.BannerHide(string.Empty);
			}
			GetUIManager.GetStageClear.EventStart();				
		});
	}


	/// <summary>
	/// Each close-up shows its line whenever it is opened. Some entries reuse text keys from stages
	/// 19 and 16 because those close-ups are named after earlier stages.
	/// </summary>
	private void SetSerif()
	{
		var up_box = GetUpScreen.GetUpObj("箱閉St20");
		up_box.AddShowEvent(
			() => {	TextWindowShow("ステージ20","箱");	}
		);

		var up_firewood = GetUpScreen.GetUpObj("アイテム松明St03");
		up_firewood.AddShowEvent(
			() => {	TextWindowShow("ステージ20","松明");	}
		);
		
		var up_pedestal = GetUpScreen.GetUpObj("台座St20");
		up_pedestal.AddShowEvent(
			() => {	TextWindowShow("ステージ20","台座");	}
		);
		var up_door = GetUpScreen.GetUpObj("ドアSt20");
		up_door.AddShowEvent(
			() => {	TextWindowShow("ステージ20","蜘蛛の巣_扉");	}
		);

		var up_knife = GetUpScreen.GetUpObj("ナイフSt17");
		up_knife.AddShowEvent(
			() => {	TextWindowShow("ステージ19","刃こぼれナイフ");	}
		);			
		
		var up_fence = GetUpScreen.GetUpObj("柵St19");
		up_fence.AddShowEvent(
			() => {	TextWindowShow("ステージ19","鉄柵_拡大");	}
		);
		
		var up_coffin = GetUpScreen.GetUpObj("棺St19");
		up_coffin.AddShowEvent(
			() => {	TextWindowShow("ステージ16","棺_接着剤なし");	}
		);

		var up_camel = GetUpScreen.GetUpObj("ラクダ像St20");
		up_camel.AddShowEvent(
			() => {	TextWindowShow("ステージ19","ラクダ_首を下ろす");	}
		);

		var up_wallpic = GetUpScreen.GetUpObj("壁絵St19");
		up_wallpic.AddShowEvent(
			() => {	TextWindowShow("ステージ19","ラクダ_裏_壁画");	}
		);		
	}

	/// <summary>
	/// Shorter entries are ignored, so the player can keep typing. For example, with 0 and 2
	/// pressed the count is 2, not 3, so nothing happens. With 0, 2, 6 the entry matches and the
	/// box opens. With 0, 2, 5 it fails: the list is cleared, the NG lamp lights, and input stays
	/// locked for one second.
	/// </summary>
	private void TenkeyCheck(List<int> pushedkey)
	{
		if( pushedkey.Count == answers.Count )
		{
			if( MyExtention.ListEqual( pushedkey, answers ) )
			{
				ReceiveTenkey();
			}
			else
			{
				// The list that was passed in is emptied, so the next entry starts from zero keys.
				pushedkey.Clear();
				up_nglamp.IsActive = true;
				EventLock(true);
				StartCoroutine( ITenkeyError() );
			}
		}
	}
	/// <summary>
	/// Turns the NG lamp off and unlocks input after one second, which pairs with the lock taken in
	/// TenkeyCheck.
	/// </summary>
	IEnumerator ITenkeyError()
	{
		yield return CoroutineCommon.Wait(1);
		up_nglamp.IsActive = false;
		EventLock(false);
	}

	/// <summary>
	/// The "テンキー正解" flag makes OnUpBox skip the keypad from now on and go straight to the open box.
	/// </summary>
	private void ReceiveTenkey()
	{
		Session.SetBoolean("テンキー正解", true);
		up_oklamp.IsActive = true;
		EventLock(true);
		StartCoroutine( IBoxOpen() );
	}


	/// <summary>
	/// Shows the closed box, waits 0.5 seconds, then switches to the open box and slides the jewel
	/// in. Input is unlocked 1.2 seconds later, once the tween has had time to run. The whole
	/// sequence takes 2.5 seconds after the 0.8-second delay.
	/// </summary>
	private IEnumerator IBoxOpen()
	{
		yield return CoroutineCommon.Wait(0.8f);
		GetUpScreen.SelectShow("箱閉St20");
		GetUpScreen.Show("箱閉St20");
		yield return CoroutineCommon.Wait(0.5f);
		GetUpScreen.SelectShow("箱開St20");
		GetUpScreen.Show("箱開St20");
		up_itemjewel.GetObjComponent<TweenPosition>().PlayForward();	
		yield return CoroutineCommon.Wait(1.2f);
		EventLock(false);
	}

	public void OnKnife()
	{
		GetUpScreen.Show("ナイフSt17");
	}
	
	public void OnFence()
	{
		GetUpScreen.Show("柵St19");
	}
	
	public void OnPickaxe()
	{
		GetUpScreen.Show("アイテムつるはしSt18");
	}

	public void OnUpPickaxe()
	{
		GetUpScreen.Show("アイテムつるはしアップSt19");
	}

	public void OnCoffin()
	{
		GetUpScreen.Show("棺St19");
	}

	public void OnCamel()
	{
		GetUpScreen.Show("ラクダ像St20");
	}

	public void OnWallPic()
	{
		GetUpScreen.Show("壁絵St19");
	}

	/// <summary>
	/// The "松明ゲット" flag makes this a one-time pickup. Later taps do nothing, so the torch is never
	/// added twice.
	/// </summary>
	public void OnFireWood()
	{
		if( !Session.GetBoolean("松明ゲット", false) )
		{		
			GetItem.ItemGet("item_03_firewood", "アイテム松明St03", false);
			GetUpScreen.Show("アイテム松明St03");
			Session.SetBoolean("松明ゲット", true);
		}
	}

	public void OnBox()
	{
		GetUpScreen.Show("箱閉St20");
	}

	/// <summary>
	/// Before the code is solved, this resets the keypad and shows it. Afterwards it shows the open
	/// box at once and replays the jewel tween.
	/// </summary>
	public void OnUpBox()
	{
		if( !Session.GetBoolean("テンキー正解", false) )
		{
			var tenkey = GetUpScreen.GetUpObjComponent<TenkeySt20>("テンキーSt20","テンキーマネージャ");
			tenkey.KeyInit();		
			GetUpScreen.Show("テンキーSt20");			
		}
		else
		{
			GetUpScreen.SelectShow("箱開St20");
			GetUpScreen.Show("箱開St20");
			up_itemjewel.GetObjComponent<TweenPosition>().PlayForward();			
		}
	}

	public void OnUoBoxopen()
	{
		GetUpScreen.SelectShow("箱閉St20");
		GetUpScreen.Show("箱閉St20");
	}

	/// <summary>
	/// Hides the jewel in the open-box view once it is taken, so it cannot be collected again.
	/// </summary>
	public void OnJewel()
	{
		GetItem.ItemGet("item_20_jewelry", "アイテム宝石St20", false);
		GetUpScreen.Show("アイテム宝石St20");
		up_itemjewel.IsActive = false;
	}

	public void OnPedestal()
	{
		GetUpScreen.Show("台座St20");
	}

	/// <summary>
	/// Acts only when the session flag stored under "アイテム宝石St20" is true. This is the same key
	/// OnJewel passes to ItemGet. Both the background and the close-up show the placed jewel before
	/// the door sequence starts.
	/// </summary>
	public void OnUpPedestal()
	{
		if( Session.GetBoolean("アイテム宝石St20", false) )
		{
			GetItem.ItemUsed("アイテム宝石St20");
			bg_pedestalafter.IsActive = true;
			up_pedestaljewel.IsActive = true;
			EventLock(true);
			StartCoroutine( IDoorOpen() );			
		}
	}

	/// <summary>
	/// Closes every close-up and the dialogue so the door animation can be seen. It locks input
	/// again, and DoorFinished unlocks it when the animation reports back.
	/// </summary>
	IEnumerator IDoorOpen()
	{
		yield return CoroutineCommon.Wait(0.8f);
		GetUpScreen.AllClose(false);
		GetUIManager.GetTextWindow.OnClose();
		EventLock(true);
		cleardoor.Play("move");
	}
	void DoorFinished()
	{
		EventLock(false);
	}


	public void OnSpiderNest()
	{
		GetUpScreen.Show("ドアSt20");
	}

	/// <summary>
	/// Burning the web sets IsCleared right away, while the fade and fire animation are still
	/// playing. OnClearDoor accepts taps from then on, although EventLock holds input for about
	/// three seconds.
	/// </summary>
	public void OnUpSpiderNest()
	{
		if( Session.GetBoolean("アイテム松明St03", false) )
		{
			GetItem.ItemUsed("アイテム松明St03");
			EventLock(true);
			up_spidernet.GetObjComponent<TweenAlpha>().PlayForward();						
			up_spiderfire.GetObjComponent<Animator>().Play("move");
			IsCleared = true;
			AudioController.Play("flame");
			StartCoroutine(IFireFinished());
		}
	}
	/// <summary>
	/// After three seconds the web stops rendering in the room and is deactivated in the close-up,
	/// and input is unlocked.
	/// </summary>
	IEnumerator IFireFinished()
	{
		yield return CoroutineCommon.Wait(3);
		bg_spidernet.IsRender = false;
		up_spidernet.IsActive = false;
		EventLock(false);
	}

	/// <summary>
	/// Needs the same torch flag as the door web, but the torch item is not used up, so it stays
	/// available.
	/// </summary>
	public void OnCollectionNet()
	{
		if( Session.GetBoolean("アイテム松明St03", false) )
		{
			EventLock(true);
			bg_collectionfire.IsActive = true;
			AudioController.Play("flame");
			StartCoroutine(ICollection04());
		}
	}
	IEnumerator ICollection04()
	{
		yield return CoroutineCommon.Wait(2f);
		bg_collectionnet.IsActive = false;
		// If the collection piece was already taken in an earlier run, it is not shown again; the
		// fire is put out and input unlocked either way.
		if( PlayerPrefs.GetInt("コレクション04", 0) != 1 )
		{
			bg_collection04.IsActive = true;
			bg_collection04.GetObjComponent<TweenPosition>().PlayForward();
			yield return CoroutineCommon.Wait(2.2f);
		}
		bg_collectionfire.IsActive = false;
		EventLock(false);
	}
	/// <summary>
	/// PlayerPrefs keeps this value after the session ends, so ICollection04 skips the piece in
	/// later runs.
	/// </summary>
	public void OnCollection()
	{
		bg_collection04.IsActive = false;
		PlayerPrefs.SetInt("コレクション04", 1);
		TextWindowShow( "共通", "コレクション" );
	}
			
	

	/// <summary>
	/// Taps before the web is burned are ignored.
	/// </summary>
	public void OnClearDoor()
	{
		if( IsCleared )
		{
			EscapeDoorOpen();
		}
	}
	

	/// <summary>
	/// Each door locks the whole toolbar and fades to another room. The number passed in selects
	/// the branch in IMoveFade.
	/// </summary>
	public void OnRoom02Door()
	{
		EventLock( UI.ToolBarType.All, true );		
		StartCoroutine(IMoveFade(1));
	}
	public void OnRoom03Door()
	{
		EventLock( UI.ToolBarType.All, true );		
		StartCoroutine(IMoveFade(2));
	}
	public void OnRoom04Door()
	{
		EventLock( UI.ToolBarType.All, true );		
		StartCoroutine(IMoveFade(3));
	}
	public void OnRoom05Door()
	{
		EventLock( UI.ToolBarType.All, true );		
		StartCoroutine(IMoveFade(4));
	}
	
	/// <summary>
	/// Numbers 1 to 4 lead to rooms 02 to 05, with map ids 4, 6, 7 and 8. Any other number changes
	/// nothing, but the toolbar is still unlocked afterwards.
	/// </summary>
	IEnumerator IMoveFade(int stagenum) 
	{
		yield return CameraFade.Trans( 0.4f, () => {
			if( stagenum == 1 ) 
			{
				GetUIManager.GetMap.MapChange(4);				
				GetBgObj.ActiveStage("部屋02", "中央部屋02");		
				
				GetUIManager.ToolBar.MovedLocation("部屋02");	

				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive( false, true );
				// Room 02 is the only target with all three arrows enabled; the single rooms keep
				// only the back arrow.
				GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive( false, true );
				GetUIManager.ToolBar.Bottombar.RightArrow.SetActive( false, true );				
			}
			else if( stagenum == 2 ) 
			{
				GetUIManager.GetMap.MapChange(6);				
				GetBgObj.ActiveStage("部屋03", "単独部屋03");				

				GetUIManager.ToolBar.MovedLocation("部屋03");	
				
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive( false, true );
				GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive( false, false );
				GetUIManager.ToolBar.Bottombar.RightArrow.SetActive( false, false );					
			}			
			else if( stagenum == 3 ) 
			{
				GetUIManager.GetMap.MapChange(7);				
				GetBgObj.ActiveStage("部屋04", "単独部屋04");				

				GetUIManager.ToolBar.MovedLocation("部屋04");	
				
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive( false, true );
				GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive( false, false );
				GetUIManager.ToolBar.Bottombar.RightArrow.SetActive( false, false );					
			}			
			else if( stagenum == 4 ) 
			{
				GetUIManager.GetMap.MapChange(8);				
				GetBgObj.ActiveStage("部屋05", "単独部屋05");				

				GetUIManager.ToolBar.MovedLocation("部屋05");	
				
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive( false, true );
				GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive( false, false );
				GetUIManager.ToolBar.Bottombar.RightArrow.SetActive( false, false );					
			}
		});
		// Releases the toolbar lock taken by the door handler once the fade has finished.
		EventLock( UI.ToolBarType.All, false );
	}
}
