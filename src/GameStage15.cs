/*
 * Runs one escape stage in the mainroom05/soloroom05 view as a chain of tap handlers that pass
 * progress along through inventory items and Session flags. The knife lets the rope be cut so the
 * bag drops, the bag gives clay, the clay pressed into the wall picture becomes a clay key, the
 * bonfire turns that into a key, the key opens the box holding oil, and oil turns the gears and
 * sets IsCleared. After that, OnClearDoor plays the door animation, whose event leads through
 * DoorFinished and ClearMove to the stage-clear screen.
 */
using UnityEngine;
using System.Collections;

public class GameStage15 : BaseGameManager
{
		/// <summary>
		/// Scene objects looked up once in IInit by room and name; handlers toggle IsActive or
		/// fetch tween components on them, so they stay null until IInit has run.
		/// </summary>
		EscapeSystem.IObjEvent bg_rope;
		EscapeSystem.IObjEvent bg_itemknife;
		EscapeSystem.IObjEvent bg_bag;
		EscapeSystem.IObjEvent bg_clearlamp;
	
		EscapeSystem.IObjEvent up_wallclay;
		EscapeSystem.IObjEvent up_itemoil;
		EscapeSystem.IObjEvent up_gear01;
		EscapeSystem.IObjEvent up_gear02;
		EscapeSystem.IObjEvent up_gear03;
		EscapeSystem.IObjEvent up_collection;
	
		/// <summary>
		/// Door animator; IInit registers DoorFinished on its AddEventDelegate, so an event from
		/// its animation continues into ClearMove.
		/// </summary>
		Animator cleardoor;
	
		/// <summary>
		/// Set only 1.2 seconds after the rope is cut; OnBag ignores taps until then. It is held in
		/// memory, not in Session.
		/// </summary>
		bool ropecut;
		/// <summary>
		/// False until clay has been pressed into the wall picture; the next tap there hands out
		/// the clay key instead.
		/// </summary>
		bool claykeyflg;
	
		protected override IEnumerator IInit(){
				yield return StartCoroutine (base.IInit ());
				GetUIManager.GetMap.MapChange (8);
				GetUIManager.ToolBar.MovedLocation (Const.mainroom05);
				GetBgObj.ActiveStage (Const.mainroom05, Const.soloroom05);
				// The back arrow gets true as its second argument and the side arrows get false;
				// IFadeEnd and the stagenum 4 branch of IMoveFade repeat this pattern.
				GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
						GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, false);
						GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, false);
	
				bg_rope = GetBgObj.GetBgObjEvent (Const.soloroom05, "ロープオブジェクトSt15");
				bg_itemknife = GetBgObj.GetBgObjEvent (Const.soloroom05, "アイテムナイフSt15");
				bg_bag = GetBgObj.GetBgObjEvent (Const.soloroom05, "アイテム袋St15");
				bg_clearlamp = GetBgObj.GetBgObjEvent (Const.soloroom05, "クリアランプ");
	
				up_wallclay = GetUpScreen.GetUpObjEvent ("壁絵St15", "壁絵粘土St15");
				up_itemoil = GetUpScreen.GetUpObjEvent ("箱開St15", "アイテムオイルSt15");
				up_gear01 = GetUpScreen.GetUpObjEvent ("歯車St15", "歯車01");
				up_gear02 = GetUpScreen.GetUpObjEvent ("歯車St15", "歯車02");
				up_gear03 = GetUpScreen.GetUpObjEvent ("歯車St15", "歯車03");
				up_collection = GetUpScreen.GetUpObjEvent ("歯車St15", "コレクション03");
	
				cleardoor = GetBgObj.GetBgObjEventComponent<Animator> (Const.soloroom05, "クリアドア");
				cleardoor.GetComponent<AddEventDelegate> ().AddEvent (DoorFinished);
	
				SetSerif ();
		}



		protected override IEnumerator IFadeEnd(){
				yield	return StartCoroutine(base.IFadeEnd());
						GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
						GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, false);
						GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, false);

		}

		protected override void EscapeDoorOpen ( bool isfirst = true ){

				// isfirst is not read; every call locks events, lights the clear lamp and plays
				// the door animation.
				ClearDoorDown ();
		}



		void ClearDoorDown(){
				EventLock (true);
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


	
		// テキスト
		void SetSerif() {

				// Each handler runs when its close-up is shown; the knife close-up uses the St08
				// name, the same one OnKnife shows.
				GetUpScreen.GetUpObj ("アイテムナイフSt08").AddShowEvent (() => {
                        TextWindowShow("ステージ15","ナイフ");
                });
				
				GetUpScreen.GetUpObj ("アイテムバッグSt15").AddShowEvent (() => {
						TextWindowShow("ステージ15","袋");
				});
				
				GetUpScreen.GetUpObj ("アイテム粘土St15").AddShowEvent (() => {
						TextWindowShow("ステージ15","粘土");
				});
				GetUpScreen.GetUpObj ("壁絵St15").AddShowEvent (() => {
						TextWindowShow("ステージ15","壁画");
				});
				GetUpScreen.GetUpObj ("アイテム粘土鍵St15").AddShowEvent (() => {
						TextWindowShow("ステージ15","カギ型_粘土");
				});
				GetUpScreen.GetUpObj ("アイテム鍵St15").AddShowEvent (() => {
						TextWindowShow("ステージ15","鍵");
				});
				GetUpScreen.GetUpObj ("箱閉St15").AddShowEvent (() => {
						TextWindowShow("ステージ15","箱");
				});
				GetUpScreen.GetUpObj ("アイテムオイルSt15").AddShowEvent (() => {
						TextWindowShow("ステージ15","オイル");
				});
				GetUpScreen.GetUpObj ("歯車St15").AddShowEvent (() => {
						TextWindowShow("ステージ15","動かない歯車");
				});



		}

		//::::::::::以下、ステージ内容::::::::::::://


		// ナイフ
		public void OnKnife(){
				GetItem.ItemGet ("item_08_knife", "アイテムナイフSt08", false);
                GetUpScreen.Show("アイテムナイフSt08");
				bg_itemknife.IsActive = false;
		}



		// B_下のくくりつけロープタップ（聖火台の下）//
		public void OnRope()
		{
				// ナイフ持ってる
				if (Session.GetBoolean("アイテムナイフSt08")) {
						GetItem.ItemUsed ("アイテムナイフSt08");
						// The rope is hidden and events stay locked while the bag slides along its
						// TweenPosition; IBagFinished releases the lock.
						bg_rope.IsActive = false;
						// 背景、アップ移動不可
						EventLock(true);

						bg_bag.GetObjComponent<TweenPosition> ().PlayForward ();

						StartCoroutine (IBagFinished ());


				}

		}

		IEnumerator IBagFinished() {
				// Until this wait ends ropecut stays false, so a tap on the falling bag does
				// nothing, and the lock keeps other taps out meanwhile.
				yield return CoroutineCommon.Wait (1.2f);
				// ロープ切った
				ropecut = true;
				EventLock(false);
		}




		// バッグ
		public void OnBag(){

				// A tap before the rope is cut, or during the 1.2 second drop, is ignored.
				if (ropecut) {
						GetItem.ItemGet ("item_15_18_bag", "アイテムバッグSt15", false);
				
                        GetUpScreen.Show("アイテムバッグSt15");
						bg_bag.IsActive = false;
				}

		}

		public void OnUpBag() {
				GetUpScreen.Show ("アイテムバッグ開St15");
		}

		public void OnClay() {
				// Opening the bag is what produces the clay, so the bag item is consumed as the
				// clay item is granted.
				GetItem.ItemUsed ("アイテムバッグSt15");
				GetItem.ItemGet ("item_15_clay_01", "アイテム粘土St15", false);
                GetUpScreen.SelectShow("アイテム粘土St15");
				GetUpScreen.Show ("アイテム粘土St15");
		}



		// スフィンクスの壁画
		public void OnSt12Pic(){
                GetUpScreen.Show("壁絵St15");

		}

		public void OnUpSt12Pic(){

				// With clay held, the first tap uses it and shows it on the wall; a later tap
				// gives the clay key once, guarded by the 粘土鍵入手 flag. Without clay nothing
				// happens.
				if (!claykeyflg) {
						if (Session.GetBoolean ("アイテム粘土St15")) {
						GetItem.ItemUsed("アイテム粘土St15");
								up_wallclay.IsActive = true;
								claykeyflg = true;
						}
				} else {

						if (!Session.GetBoolean ("粘土鍵入手")) {
								GetItem.ItemGet ("item_15_clay_02", "アイテム粘土鍵St15", false);
								GetUpScreen.Show("アイテム粘土鍵St15");
								up_wallclay.IsActive = false;
								Session.SetBoolean ("粘土鍵入手", true);
						}
				}

		}

		public void OnBonFire() {

				if (Session.GetBoolean ("アイテム粘土鍵St15")) {
						GetItem.ItemUsed ("アイテム粘土鍵St15");
						GetItem.ItemGet ("item_15_clay_03", "アイテム鍵St15", false);
                        GetUpScreen.Show("アイテム鍵St15");
				}
		}


		public void OnBox() {
				GetUpScreen.Show ("箱閉St15");
		}


		public void OnUpBox(){
				// カンを開けていない
				if (!Session.GetBoolean ("箱開けた")) {

						if (Session.GetBoolean ("アイテム鍵St15")) {

								GetItem.ItemUsed ("アイテム鍵St15");
								AudioController.Play ("key");
								Session.SetBoolean ("箱開けた", true);
						}


				}
				// カンは開いた
				else {
                        GetUpScreen.SelectShow("箱開St15");
                        GetUpScreen.Show("箱開St15");
						up_itemoil.GetObjComponent<TweenPosition> ().PlayForward ();
				}

		}

				
		public void OnUpBoxOpen() {
                GetUpScreen.SelectShow("箱閉St15");
                GetUpScreen.Show("箱閉St15");
		}



		//オイル
		public void OnOil() {
				GetItem.ItemGet ("item_15_oil", "アイテムオイルSt15", false);
                GetUpScreen.Show("アイテムオイルSt15");
				up_itemoil.IsActive = false;
		}


		// 歯車
		public void OnGearBox() {
				GetUpScreen.Show ("歯車St15");
		}


		public void OnUpGearBox() {

				// Using the oil starts all three gear rotations, sets IsCleared so OnClearDoor
				// will open the door, and schedules the collectible.
				if (Session.GetBoolean ("アイテムオイルSt15")) {
						GetItem.ItemUsed ("アイテムオイルSt15");
						up_gear01.GetObjComponent<TweenRotation> ().PlayForward ();
						up_gear02.GetObjComponent<TweenRotation> ().PlayForward ();
						up_gear03.GetObjComponent<TweenRotation> ().PlayForward ();

						IsCleared = true;

						StartCoroutine (Collection ());
				}
		}

		IEnumerator Collection() {
				// The collectible appears 5 seconds after the gears start, unless PlayerPrefs
				// already holds 1 for it; a missing key reads as 0, so it shows.
				yield return CoroutineCommon.Wait (5.0f);

				if (PlayerPrefs.GetInt ("コレクション03", 0) != 1) {
						up_collection.IsActive = true;
				}
		}




		public void OnCollection03() {
				up_collection.IsActive = false;
				PlayerPrefs.SetInt ("コレクション03", 1);
				TextWindowShow ("共通", "コレクション");
		}


		// クリアドア
		public void OnClearDoor() {
				if (IsCleared) {
						EscapeDoorOpen ();
				}

		}



		//////////////////背景ドアタップ処理////////////////////////////

		public void OnRoom02Door() {
				EventLock (UI.ToolBarType.All, true);
				StartCoroutine(IMoveFade (1));
		}

		public void OnRoom03Door() {
				EventLock (UI.ToolBarType.All, true);
				StartCoroutine(IMoveFade (2));
		}


		public void OnRoom04Door() {
				EventLock (UI.ToolBarType.All, true);
				StartCoroutine(IMoveFade (3));
		}

		public void OnRoom05Door() {
				EventLock (UI.ToolBarType.All, true);
				StartCoroutine(IMoveFade (4));
		}

		IEnumerator IMoveFade(int stagenum){
				// stagenum picks the destination: 1 and 2 go to center rooms with all arrows on, 3
				// and 4 to solo rooms with only the back arrow; 3, for example, sets map 7 and
				// mainroom04/soloroom04. Any other value changes nothing but still unlocks.
				yield return CameraFade.Trans(0.4f, () => {
						if(stagenum == 1){
								GetUIManager.GetMap.MapChange (2);
								GetBgObj.ActiveStage (Const.mainroom02, Const.centerroom02);
								GetUIManager.ToolBar.MovedLocation (Const.mainroom02);
								GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
								GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, true);
								GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, true);


						} else if (stagenum == 2) {
								GetUIManager.GetMap.MapChange (5);
								GetBgObj.ActiveStage (Const.mainroom03, Const.centerroom03);
								GetUIManager.ToolBar.MovedLocation (Const.mainroom03);
								GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
								GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, true);
								GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, true);

						} else if (stagenum == 3) {
								GetUIManager.GetMap.MapChange (7);
								GetBgObj.ActiveStage (Const.mainroom04, Const.soloroom04);
								GetUIManager.ToolBar.MovedLocation (Const.mainroom04);
								GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
								GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, false);
								GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, false);

						} else if (stagenum == 4) {
								GetUIManager.GetMap.MapChange (8);
								GetBgObj.ActiveStage (Const.mainroom05, Const.soloroom05);
								GetUIManager.ToolBar.MovedLocation (Const.mainroom05);
								GetUIManager.ToolBar.Bottombar.BackArrow.SetActive (false, true);
								GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive (false, false);
								GetUIManager.ToolBar.Bottombar.RightArrow.SetActive (false, false);
						}

						
				});
				EventLock (UI.ToolBarType.All, false);
		}
}
