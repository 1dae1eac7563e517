/*
 * Runs a stage in the mainroom01 rooms where a three-digit keypad code opens the clear door. The
 * knife is picked up, and BondSAfter consumes it, sets the ボンドとった flag and plays the mummy wake
 * sequence; that flag also picks the coffin and wall texts. The keypad passes entries to
 * TenkeyCheck, which either flashes the error lamp or leads through IClearDoorDown, the door
 * animation and DoorFinished into the stage-clear fade.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GameStage16 : BaseGameManager {
		EscapeSystem.IObjEvent bg_coffintop;
		EscapeSystem.IObjEvent bg_mummy;
		EscapeSystem.IObjEvent bg_itemknife;
		EscapeSystem.IObjEvent bg_clearlamp;

		EscapeSystem.IObjEvent up_coffintop;
		EscapeSystem.IObjEvent up_mummy;
		EscapeSystem.IObjEvent up_tenkeyok;
		EscapeSystem.IObjEvent up_tenkeyerror;

		Animator cleardoor;

		/// <summary>
		/// Expected digits in order, 6 then 1 then 9; its Count also sets how many presses
		/// TenkeyCheck waits for.
		/// </summary>
		List<int> answers;

		public GameStage16(){
				answers = new List<int> () {
						6,
						1,
						9
				};
		}
	
		protected override IEnumerator IInit(){

				yield return StartCoroutine (base.IInit ());
				GetUIManager.GetMap.MapChange (1);
				GetUIManager.ToolBar.MovedLocation (Const.mainroom01);
				GetBgObj.ActiveStage (Const.mainroom01, Const.centerroom01);
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, false);
						GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, true);
						GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, true);
		
				bg_coffintop = GetBgObj.GetBgObjEvent (Const.leftroom01, "棺蓋");
				bg_mummy = GetBgObj.GetBgObjEvent (Const.leftroom01, "ミイラSt16");

				bg_itemknife = GetBgObj.GetBgObjEvent (Const.rightroom01, "アイテムナイフSt16");

				bg_clearlamp = GetBgObj.GetBgObjEvent (Const.centerroom01, "クリアランプ");
		
				up_coffintop = GetUpScreen.GetUpObjEvent ("棺St16", "棺蓋St16");
				up_mummy = GetUpScreen.GetUpObjEvent ("壁St16", "マミーアップSt16");
				up_tenkeyok = GetUpScreen.GetUpObjEvent ("テンキーSt16", "テンキー正解");
				up_tenkeyerror = GetUpScreen.GetUpObjEvent ("テンキーSt16", "テンキー間違い");
		
				cleardoor = GetBgObj.GetBgObjEventComponent<Animator> (Const.centerroom01, "クリアドア");
				cleardoor.GetComponent<AddEventDelegate> ().AddEvent (DoorFinished);
		
				TenkeySt16 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt16> ("テンキーSt16", "テンキーマネージャ");
				// Hands TenkeyCheck to the keypad component, which is how entries reach the answer
				// check here.
				tenkey.Init (TenkeyCheck);
		
				SetSerif ();
		}


		protected override IEnumerator IFadeEnd(){
				yield return StartCoroutine(base.IFadeEnd());
						 
						 GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, false);
						GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, true);
						GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, true);
		}

		protected override void EscapeDoorOpen ( bool isfirst = true ){
		}

		/// <summary>
		/// Runs after each background move and turns the back arrow off again, matching IInit and
		/// IFadeEnd.
		/// </summary>
		protected override void BgMovedEvent (string bgtag) {
				base.BgMovedEvent (bgtag);
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, false);
		}




		// テキスト
		void SetSerif() {

				GetUpScreen.GetUpObj ("アイテムナイフSt16").AddShowEvent (() => {
						TextWindowShow("ステージ16","ナイフ");
				});


				GetUpScreen.GetUpObj ("棺St16").AddShowEvent (() => {
						// The flag is read each time the close-up opens, so the text switches as
						// soon as BondSAfter has run.
						if(!Session.GetBoolean("ボンドとった")){
								TextWindowShow("ステージ16","棺_接着剤あり");
						}else{
								TextWindowShow("ステージ16","棺_接着剤なし");
						}
				});

				GetUpScreen.GetUpObj ("壁St16").AddShowEvent (() => {
						if(!Session.GetBoolean("ボンドとった")){
								TextWindowShow("ステージ16","壁");
						}else{
								TextWindowShow("ステージ16","壁_ミイラあり");
						}
				});
		}
		//::::::::::以下、ステージ内容::::::::::::://



		// テンキー
		void TenkeyCheck(List<int> pushedkey) {
				// Nothing happens until exactly three digits are in; e.g. [6,1,8] matches the
				// length but not the content, so the list is cleared in place, the error lamp
				// shows and events lock for one second, while [6,1,9] goes to ReceiveTenkey.
				if (pushedkey.Count == answers.Count) {
						if (MyExtention.ListEqual (pushedkey, answers)) {
								ReceiveTenkey ();
						} else {

								pushedkey.Clear ();
								up_tenkeyerror.IsActive = true;
								EventLock (true);
								StartCoroutine (ITenkeyError ());
						}
				}
		}


		IEnumerator ITenkeyError() {
				yield return CoroutineCommon.Wait (1.0f);

				up_tenkeyerror.IsActive = false;
				EventLock (false);
		}


		void ReceiveTenkey() {
				// Events stay locked from the correct code on; the lamp shows for 0.8 seconds
				// before the close-ups close and the door animation starts.
				EventLock (true);
				up_tenkeyok.IsActive = true;
				StartCoroutine (IClearDoorDown ());
		}


		IEnumerator IClearDoorDown() {
				yield return CoroutineCommon.Wait (0.8f);
				GetUpScreen.AllClose (false);

				bg_clearlamp.IsActive = true;
				cleardoor.Play ("move");
		}

		void DoorFinished(){
				StartCoroutine (ClearMove ());
		}


		IEnumerator ClearMove(){

				yield return CoroutineCommon.Wait (0.5f);

				// The callback hides the banner only when AdManager.Instance exists, then starts
				// the stage-clear event.
				yield return CameraFade.Trans(1.0f,1.0f,()=>{

						if(AdManager.Instance != null){
				                // 互リンクバナーを消す
				                AdManager.Instance.BannerHide("");
				        }

				GetUIManager.GetStageClear.EventStart();});

		
		}

		// ボンド取得
		public void BondSAfter() {
				// Uses up the knife and marks the glue as taken; the lock holds until IMummyWake
				// ends, 0.8 + 1.5 = 2.3 seconds later.
				GetItem.ItemUsed ("アイテムナイフSt16");
				Session.SetBoolean ("ボンドとった", true);
				EventLock (true);
				StartCoroutine (IMummyWake());
		}


		// ナイフ
		public void OnKnife(){
				GetItem.ItemGet ("item_08_knife", "アイテムナイフSt16", false);
                GetUpScreen.Show("アイテムナイフSt16");
				bg_itemknife.IsActive = false;
		}


		// 棺桶
		public void OnCoffin() {
				GetUpScreen.Show ("棺St16");
		}

		// ミイラが起きる

		IEnumerator IMummyWake() {
				yield return CoroutineCommon.Wait (0.8f);
				// Clears the close-ups and any text window before the lid disappears from both
				// views.
				GetUpScreen.AllClose (false);
				GetUIManager.GetTextWindow.OnClose ();

				bg_coffintop.IsActive = false;
				up_coffintop.IsActive = false;
				
				bg_mummy.GetObjComponent<TweenRotation> ().PlayForward ();

				yield return CoroutineCommon.Wait (1.5f);

				up_mummy.IsActive = true;

				EventLock (false);
		}


		// 絵画
		public void OnWall() {
				GetUpScreen.Show ("壁St16");
		}


		// テンキー
		public void OnClearDoor() {
				// Once IsCleared is true the door tap no longer opens the keypad.
				if (!IsCleared) {
						GetUpScreen.Show ("テンキーSt16");
				}

		}

}
