/*
 * Runs stage 9 on top of BaseGameManager. IInit puts the player in 部屋03, caches scene objects and
 * registers callbacks; after that, click handlers drive the stage. Entering 6, 1, 3, 7 on the
 * keypad opens a box holding the snake item. The clear door descends only while the session
 * booleans "アイテム蛇St09" and "蛇向きOK" are both true; when its Animator reports back through
 * DoorFinished, ClearMove ends the stage. The water pod and cat toggle "右いける", which gates the
 * right-hand door. Every room change goes through IMoveFade, which locks the toolbar for the fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UI;
using EscapeSystem;
using UnityEngine.Events;

/// <summary> ゲームステージ09 </summary>
public class GameStage09 : BaseGameManager
{
	#region Field

	/// <summary> 床絵前 </summary>
	private IObjEvent bg_pic01 = null;

	/// <summary> 床絵後 </summary>
	private IObjEvent bg_pic02 = null;

	/// <summary> 蛇ドア </summary>
	private IObjEvent bg_doorsnake = null;

	/// <summary> アイテム蛇 </summary>
	private IObjEvent up_itemsnake = null;

	/// <summary> クリアランプ </summary>
	private IObjEvent bg_clearlamp = null;

	/// <summary> クリアドアマスク </summary>
	private IObjEvent bg_clearmask = null;

	/// <summary> 水瓶 </summary>
	private IObjEvent bg_waterpod = null;

	/// <summary> 猫 </summary>
	private IObjEvent bg_cat = null;


	/// <summary> クリアドア </summary>
	private Animator cleardoor = null;

	/// <summary> 正解番号 </summary>
	private List<int> answers = new List<int>() { 6, 1, 3, 7 };

	/// <summary> 水瓶移動フラグ </summary>
	private bool podmove = false;

	#endregion

	#region PublicMethod

	/// <summary> 初期化 </summary>
	protected override IEnumerator IInit()
	{
		// Waits for the base initialisation coroutine to finish before any stage-specific lookups
		// run.
		yield return StartCoroutine(base.IInit());

		//地図初期化
		GetUIManager.GetMap.MapChange(7);
		// The starting map index, location and stage match case 4 of IMoveFade (MapChange(7),
		// 部屋03, 中央部屋03).
		GetUIManager.ToolBar.MovedLocation("部屋03");
		GetBgObj.ActiveStage("部屋03","中央部屋03");

		// Every arrow is shown (the one-argument call only sets the colour flag); the doors move
		// between the pyramid's rooms through IMoveFade.
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false);

		//フィールドに隠されたギミックオブジェにアクセス
		bg_pic01 = GetBgObj.GetBgObjEvent("右部屋03","床絵前St09");
		bg_pic02 = GetBgObj.GetBgObjEvent ("右部屋03", "床絵後St09");
		bg_doorsnake = GetBgObj.GetBgObjEvent("中央部屋03", "St09ドア蛇");
		up_itemsnake = GetUpScreen.GetUpObjEvent ("箱開St09", "アイテム蛇St09");
		bg_clearlamp = GetBgObj.GetBgObjEvent("中央部屋03","クリアランプ");
		bg_clearmask = GetBgObj.GetBgObjEvent ("中央部屋03", "クリアドアマスク");
		bg_waterpod = GetBgObj.GetBgObjEvent("中央部屋01", "水瓶右St07");
		bg_cat = GetBgObj.GetBgObjEvent ("中央部屋01", "猫St07");

		//アニメーションに終了処理を設定
		cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("中央部屋03", "St09クリアドア");
		// DoorFinished is registered on the AddEventDelegate beside the door's Animator.
		// IClearDoorDown plays "move" on that Animator, and this callback is the step that
		// continues on to ClearMove.
		cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

		TenkeySt09 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt09>("テンキーSt09", "テンキーマネSt09");
		// The keypad reports the list of pressed keys to TenkeyCheck.
		tenkey.Init(TenkeyCheck);

		//右移動フラグ初期化
		Session.SetBoolean("右いける",true);

		//台詞登録
		SetSerif();
	}

	/// <summary> フェード明け挙動制御 </summary>
	protected override IEnumerator IFadeEnd()
	{
		// The arrows are shown again after the opening fade, whatever the base fade-end step left.
		yield return StartCoroutine(base.IFadeEnd());

		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false);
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
		// Registers show-event callbacks, so opening each close-up prints its dialogue. The floor
		// picture's text depends on "砂とった", which SandAfter sets.
		UpObj up_floorpic = GetUpScreen.GetUpObj("床絵St09");
		up_floorpic.AddShowEvent(()=>{
			if(Session.GetBoolean("砂とった",false)){
				TextWindowShow("ステージ9","壁画");
			}else{
				TextWindowShow("ステージ9","砂の被った壁画");
			}
		});

		// Dialogue for the closed box close-up.
		UpObj up_box01 = GetUpScreen.GetUpObj("箱閉St09");
		up_box01.AddShowEvent(()=>{
			TextWindowShow("ステージ9","箱");
		});

		// Dialogue shown when the snake item close-up opens.
		UpObj up_snake = GetUpScreen.GetUpObj ("アイテム蛇St09");
		up_snake.AddShowEvent (() => {
			TextWindowShow("ステージ9","蛇");
		});
	}

	/// <summary> テンキーチェック </summary>
	private void TenkeyCheck(List<int> pushedkey)
	{
		// Judges the entry only once its length equals answers.Count, which is 4. For example,
		// 6,1,3 does nothing yet; 6,1,3,7 passes ListEqual and calls ReceiveTenkey; 6,1,3,8
		// triggers BoxMiss and a reset. A list of any other length is ignored.
		if(pushedkey.Count == answers.Count)
		{
			if(pushedkey.ListEqual(answers)){
				ReceiveTenkey();
			}else{
				TenkeySt09 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt09>("テンキーSt09", "テンキーマネSt09");
				tenkey.BoxMiss();
				// Clears the list object the keypad passed in, not a copy.
				pushedkey.Clear();
			}
		}
	}

	/// <summary> 箱表示 </summary>
	private void ReceiveTenkey()
	{
		// Records the solved state, so OnUpBox shows the open box instead of the keypad from now
		// on.
		Session.SetBoolean ("テンキー正解", true);

		// Input stays locked until IBoxOpen reaches its final step.
		EventLock (true);
		StartCoroutine (IBoxOpen ());
	}

	/// <summary> 箱開く </summary>
	private IEnumerator IBoxOpen()
	{
		// Sequence: wait 0.8 s, show the closed box, wait 0.5 s, show the open box and slide the
		// snake in, wait 1.2 s, then unlock. Input is locked for about 2.5 s in total.
		yield return CoroutineCommon.Wait (0.8f);
		GetUpScreen.SelectShow("箱閉St09");
		GetUpScreen.Show("箱閉St09");
		yield return CoroutineCommon.Wait (0.5f);
		GetUpScreen.SelectShow("箱開St09");
		GetUpScreen.Show("箱開St09");
		up_itemsnake.GetObjComponent<TweenPosition>().PlayForward();
		yield return CoroutineCommon.Wait (1.2f);
		EventLock (false);
	}

	#endregion

	#region EventMethod

	/// <summary> 床絵Stクリックイベント </summary>
	public void OnFloorPicSt09()
	{
		GetUpScreen.Show("床絵St09");
	}

	/// <summary> 箱クリックイベント </summary>
	public void OnBox()
	{
		GetUpScreen.Show("箱閉St09");
	}

	/// <summary> 開いた箱クリックイベント </summary>
	public void OnUpBox()
	{
		// Before the code is solved, tapping the box opens the keypad; afterwards it shows the
		// open box.
		if(!Session.GetBoolean("テンキー正解",false)){
			GetUpScreen.Show("テンキーSt09");
		}else{
			GetUpScreen.SelectShow("箱開St09");
			GetUpScreen.Show("箱開St09");
		}
	}

	/// <summary> 開けた箱クリックイベント </summary>
	public void OnUpOpenBox()
	{
		// Switches to the closed-box view and replays the snake tween forward.
		GetUpScreen.SelectShow("箱閉St09");
		GetUpScreen.Show("箱閉St09");
		up_itemsnake.GetObjComponent<TweenPosition> ().PlayForward ();
	}

	/// <summary> 蛇クリックイベント </summary>
	public void OnSnake()
	{
		// OnClearDoor later tests a session boolean with this same key.
		GetItem.ItemGet ("item_09_snake","アイテム蛇St09");
		GetUpScreen.SelectShow("アイテム蛇St09");
		GetUpScreen.Show("アイテム蛇St09");
		// Hides the snake in the box view so it cannot be collected again.
		up_itemsnake.IsActive = false;
	}

	/// <summary> クリアドアクリックイベント </summary>
	public void OnClearDoor()
	{
		// Both flags must be true; in any other case only the door dialogue is shown.
		if(Session.GetBoolean ("アイテム蛇St09", false) && Session.GetBoolean("蛇向きOK",false)){
			GetItem.ItemUsed ("アイテム蛇St09");
			bg_doorsnake.IsActive = true;
			GetUIManager.GetTextWindow.OnClose ();
			// Input is not unlocked on this path: the door animation leads to DoorFinished and the
			// stage-clear event.
			EventLock(true);
			StartCoroutine (IClearDoorDown ());
		}
		else
		{
			TextWindowShow("ステージ9","扉");
		}
	}

	/// <summary> クリアドア下降 </summary>
	private IEnumerator IClearDoorDown()
	{
		// After 0.8 s, closes all close-ups, shows the lamp and the door mask, then starts the
		// door's "move" animation.
		yield return CoroutineCommon.Wait (0.8f);

		GetUpScreen.AllClose (false);
		bg_clearlamp.IsActive = true;
		bg_clearmask.IsActive = true;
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
		// Waits 0.5 s, then fades. Inside the fade callback it hides the banner ad only when an
		// AdManager instance exists, then starts the stage-clear event.
		yield return CoroutineCommon.Wait(0.5f);
		yield return CameraFade.Trans (1.0f, 1.0f,()=>{
			if(Singleton<AdManager>.Instance != null){
				Singleton<AdManager>.Instance.BannerHide ();
			}

			GetUIManager.GetStageClear.EventStart();
		});
	}

	/// <summary> 砂クリックイベント </summary>
	public void SandAfter()
	{
		// Swaps the sand-covered floor picture for the cleared one. It also sets the flag that
		// switches the floor-picture dialogue.
		bg_pic01.IsActive = false;
		bg_pic02.IsActive = true;
		Session.SetBoolean ("砂とった", true);
	}

	/// <summary> 水瓶クリックイベント </summary>
	public void OnPod()
	{
		// Flips podmove and the pod tween's direction. Both branches lock input and start
		// ICatMove, which reads the already-flipped podmove, so the cat follows the pod's new
		// side.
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
		// After 2.2 s the cat moves to match the pod. Example: first pod tap → podmove true → cat
		// forward, "右いける" false, so OnRoom02RightDoor does nothing until the pod is moved back.
		yield return CoroutineCommon.Wait (2.2f);
		if(podmove){
			//左→右
			bg_cat.GetObjComponent<TweenPosition>().PlayForward();
			Session.SetBoolean("右いける",false);

		}else{
			//左←右
			bg_cat.GetObjComponent<TweenPosition>().PlayReverse();
			Session.SetBoolean("右いける",true);
		}
		EventLock (false);
	}

	/// <summary> 中央部屋01移動クリックイベント </summary>
	public void OnRoom02Door()
	{
		// Locks every toolbar button; IMoveFade unlocks them after the fade.
		EventLock(ToolBarType.All, true);
		StartCoroutine(this.IMoveFade(1));
	}

	/// <summary> 中央部屋01右移動クリックイベント </summary>
	public void OnRoom02RightDoor()
	{
		// The right-hand move is allowed only while the cat is not blocking it ("右いける" true).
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

	/// <summary> フェード移動 </summary>
	private IEnumerator IMoveFade(int stagenum)
	{
		// The room swap runs inside the CameraFade.Trans callback. stagenum 1 → 中央部屋01 (map 2), 2
		// → 右部屋01 (map 3), 3 → 中央部屋02 (map 5), 4 → 中央部屋03 (map 7). Any other value changes nothing
		// but still unlocks.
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
		});

		// Runs only after the whole fade coroutine has returned.
		EventLock(ToolBarType.All, false);
	}

	#endregion
}
