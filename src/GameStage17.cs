/*
 * Runs a stage in the mainroom02 rooms where a four-digit keypad code opens the clear door,
 * through the same TenkeyCheck, ReceiveTenkey, IClearDoorDown, DoorFinished and ClearMove chain as
 * the three-digit stage, but turning on a door mask instead of a lamp. The fence opens in three
 * frames once two Session lock flags are both set, the camel statue loses its cloth on the first
 * tap, and close-ups show fixed text. One door handler fades back to the starting view through
 * IMoveFade.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GameStage17 : BaseGameManager {

		/// <summary>
		/// Three fence frames, closed, moving and open, which IGateOpen switches in turn.
		/// </summary>
		EscapeSystem.IObjEvent bg_fence01;
		EscapeSystem.IObjEvent bg_fence02;
		EscapeSystem.IObjEvent bg_fence03;
		EscapeSystem.IObjEvent bg_camelcloth;
		EscapeSystem.IObjEvent bg_clearmask;

		EscapeSystem.IObjEvent up_oklamp;
		EscapeSystem.IObjEvent up_nglamp;

		Animator cleardoor;

		/// <summary>
		/// Expected code 0, 9, 3, 6; its length of four sets when TenkeyCheck compares.
		/// </summary>
		List<int> answers;

		public GameStage17(){
				answers = new List<int> {
						0,
						9,
						3,
						6
				};
		}
		protected override IEnumerator IInit(){

				yield return StartCoroutine (base.IInit ());
				GetUIManager.GetMap.MapChange (4);
				GetUIManager.ToolBar.MovedLocation (Const.mainroom02);
				GetBgObj.ActiveStage (Const.mainroom02, Const.centerroom02);
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
						GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, true);
						GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, true);
		
				bg_fence01 = GetBgObj.GetBgObjEvent (Const.centerroom02, "柵閉St17");
				bg_fence02 = GetBgObj.GetBgObjEvent (Const.centerroom02, "柵後St17");
				bg_fence03 = GetBgObj.GetBgObjEvent (Const.centerroom02, "柵開St17");
		
				bg_camelcloth = GetBgObj.GetBgObjEvent (Const.rightroom02, "ラクダ布");
		
				bg_clearmask = GetBgObj.GetBgObjEvent (Const.centerroom02, "クリアドアマスク");
		
				up_oklamp = GetUpScreen.GetUpObjEvent ("テンキーSt17", "テンキーOK");
				up_nglamp = GetUpScreen.GetUpObjEvent ("テンキーSt17", "テンキーNG");
		
				cleardoor = GetBgObj.GetBgObjEventComponent<Animator> (Const.centerroom02, "クリアドア");
				cleardoor.GetComponent<AddEventDelegate> ().AddEvent (DoorFinished);
		
				TenkeySt17 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt17> ("テンキーSt17", "テンキーマネージャ");
				tenkey.Init (TenkeyCheck);
		
				SetSerif ();
		}



		protected override IEnumerator IFadeEnd(){
				yield	return StartCoroutine(base.IFadeEnd());
						GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
						GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, true);
						GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, true);
		}

		protected override void EscapeDoorOpen ( bool isfirst = true ){
	
		}


		// テキスト
		void SetSerif() {

				GetUpScreen.GetUpObj ("ラクダ像St17").AddShowEvent (() => {
						TextWindowShow("ステージ17","ラクダ");
				});

				GetUpScreen.GetUpObj ("ナイフSt17").AddShowEvent (() => {
						// This close-up reuses text entries filed under stage 19, as the coffin
						// and wall ones reuse stage 16 entries.
						TextWindowShow("ステージ19","刃こぼれナイフ");
				});


				GetUpScreen.GetUpObj ("棺St19").AddShowEvent (() => {
						TextWindowShow("ステージ16","棺_接着剤なし");
				});

				GetUpScreen.GetUpObj ("壁St17").AddShowEvent (() => {
						TextWindowShow("ステージ16","壁_ミイラあり");
				});


		}

		//::::::::::以下、ステージ内容::::::::::::://



		// テンキー
		void TenkeyCheck(List<int> pushedkey) {
				// Shorter entries are ignored; at four digits, for example [0,9,3,5], a mismatch
				// clears the list in place, lights the NG lamp and locks events for one second,
				// while [0,9,3,6] goes to ReceiveTenkey.
				if (pushedkey.Count == answers.Count) {
						if (MyExtention.ListEqual (pushedkey, answers)) {
								ReceiveTenkey ();
						} else {

								pushedkey.Clear ();
								up_nglamp.IsActive = true;
								EventLock (true);
								StartCoroutine (ITenkeyError ());
						}
				}
		}


		IEnumerator ITenkeyError() {
				yield return CoroutineCommon.Wait (1.0f);

				up_nglamp.IsActive = false;
				EventLock (false);
		}


		void ReceiveTenkey() {
				EventLock (true);
				up_oklamp.IsActive = true;
				StartCoroutine (IClearDoorDown ());
		}


		IEnumerator IClearDoorDown() {
				yield return CoroutineCommon.Wait (0.8f);
				GetUpScreen.AllClose (false);

				// The mask is turned on before the door's move animation, whose event leads to
				// DoorFinished.
				bg_clearmask.IsActive = true;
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






		// ナイフ
		public void OnKnife(){
				GetUpScreen.Show ("ナイフSt17");
		}



		// 棺桶
		public void OnCoffin() {
				GetUpScreen.Show ("棺St19");
		}


		// 絵画
		public void OnWall() {
				GetUpScreen.Show ("壁St17");
		}


		// 柵

		public void OnGate() {
				// Both lock flags must be true, otherwise only the fence text shows; 門開いた is set
				// right away, before the frame sequence has finished.
				if (Session.GetBoolean ("上のロック解除") && Session.GetBoolean ("下のロック解除")) {
						EventLock (true);
						AudioController.Play ("iron_fence");
						StartCoroutine (IGateOpen());

						Session.SetBoolean ("門開いた", true);

				} else {
						TextWindowShow ("ステージ17", "鉄柵");
				}
		}

		IEnumerator IGateOpen() {
			// Steps of 0.5 seconds move from closed to moving to open; the lock lifts after the
			// third wait, 1.5 seconds after the tap.
			yield return CoroutineCommon.Wait (0.5f);

			bg_fence01.IsActive = false;
			bg_fence02.IsActive = true;


			yield return CoroutineCommon.Wait (0.5f);

			bg_fence02.IsActive = false;

			bg_fence03.IsActive = true;
			yield return CoroutineCommon.Wait (0.5f);

			EventLock (false);

		}

		// ラクダ像
		public void OnCamel() {

				// The first tap only removes the cloth and records 布取った; the statue close-up opens
				// from the second tap on.
				if (!Session.GetBoolean ("布取った")) {
						bg_camelcloth.IsActive = false;
						Session.SetBoolean ("布取った", true);
				} else {
						GetUpScreen.Show ("ラクダ像St17");
				}
		}


		// テンキー
		public void OnClearDoor() {
				// Once IsCleared is true the door tap no longer opens the keypad.
				if (!IsCleared) {
						GetUpScreen.Show ("テンキーSt17");
				}

		}



		//////////////////背景ドアタップ処理////////////////////////////

		public void OnRoom02Door() {
				EventLock (UI.ToolBarType.All, true);
				StartCoroutine(IMoveFade (1));
		}



		IEnumerator IMoveFade(int stagenum){
				// Only stagenum 1 is handled, returning to mainroom02/centerroom02 with map 4 and
				// all arrows on; the lock from OnRoom02Door is released after the fade either way.
				yield return CameraFade.Trans(0.4f, () => {
						if(stagenum == 1){
								GetUIManager.GetMap.MapChange (4);
								GetBgObj.ActiveStage (Const.mainroom02, Const.centerroom02);
								GetUIManager.ToolBar.MovedLocation (Const.mainroom02);
								GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
								GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, true);
								GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, true);
						}

						
				});
				EventLock (UI.ToolBarType.All, false);
		}
}
