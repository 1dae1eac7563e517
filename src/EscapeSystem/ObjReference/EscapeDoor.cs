/*
 * Runs the exit door: Init must run first, reading timing settings from PlayerPrefs, finding the
 * door's Animator and collider under the manager's background object, and arming the stage-clear
 * fade. OpenAnimaFinished then either starts that fade or runs the stage-clear steps at once.
 */
using UnityEngine;
using System.Collections;
using EscapeSystem.ObjReference;

namespace EscapeSystem.ObjReference{
	public class EscapeDoor : MonoBehaviour {
		private BaseGameManager manager;
		private Animator anima;
		private BoxCollider2D coll2d;
		private AddEventSystem addevent;
		private bool ishalfopen = false;
		private float fadetime;
		private bool clearanima;

		/// <summary>
		/// Reads false and ignores writes when Init found no collider.
		/// </summary>
		public bool IsColl2D{
			get{
				return coll2d != null && coll2d.enabled;
			}
			set{
				if(coll2d != null){
					coll2d.enabled = value;
				}
			}
		}

		public void Init(BaseGameManager _manager){
			// The flag is written as on just before being read, so clearanima is true after Init.
			PlayerPrefs.SetString("clearanima", "on");
			clearanima = PlayerPrefs.GetString("clearanima", "on") == "on";
			// Stored as "min,max"; the default yields a fade time from 2.8 to 3.0 seconds, and an
			// unparsable part leaves its bound at 0.
			string time = PlayerPrefs.GetString("fadetime", "2.8,3.0");
			float min = 0;
			float max = 0;
			float.TryParse(time.Split(',')[0], out min);
			float.TryParse(time.Split(',')[1], out max);
			fadetime = UnityEngine.Random.Range(min, max);
			manager = _manager;
			anima = manager.GetBgObj.GetBgObjEventComponent<Animator>("出口ドア", "脱出ドア");
			coll2d = manager.GetBgObj.GetBgObjEventComponent<BoxCollider2D>("出口ドア", "脱出ドア");
			if(anima != null){
				addevent = anima.GetComponent<AddEventSystem>();
			}
			// ClearButtonAnimaEnd repeats the direct stage-clear steps of OpenAnimaFinished and is
			// handed to the fade with the chosen time.
			manager.GetUIManager.GetStageClear.FadeInit(fadetime, ClearButtonAnimaEnd);
		}

		public void OnKeyUp(){
			manager.GetUpScreen.Show("鍵穴");
		}

		public void OnKeySweetUp(){
			manager.GetUpScreen.Show("鍵穴スウィート");
		}
		
		public void Open(bool isfirst = true){
			AnimationPlay(isfirst ? "ドア開く" : "途中からドア開く");
		}
		
		public void SetHalfOpen(){
			AnimationPlay("半開き");
		}
		
		public void OpenAnimaFinished(){
			// A positive fade time with clearanima on defers to the fade.
			if(fadetime > 0 && clearanima){
				manager.GetUIManager.GetStageClear.FadeStart();
			}else{
				manager.GetBgObj.ActiveStage("ステージクリア","ステージクリア");
				manager.GetUIManager.GetUICamera.cachedCamera.enabled = true;
				manager.GetUIManager.GetStageClear.EventStart();
			}
		}

		public void HalfOpenWait(){
		}

		private void HalfOpenFinish(){
		}

		private IEnumerator IFade(){
			CameraFade.IsLoadingTextShow = false;
			yield return CameraFade.Start(CameraFade.Mode.In, fadetime);
			manager.GetBgObj.ActiveStage("ステージクリア","ステージクリア");
			manager.GetUIManager.GetUICamera.cachedCamera.enabled = true;
			manager.GetUIManager.GetStageClear.EventStart();
		}

		private void AnimationPlay(string animatag){
			if(anima != null){
				anima.Play(animatag);
			}
		}

		private void ClearButtonAnimaEnd(){
			manager.GetBgObj.ActiveStage("ステージクリア","ステージクリア");
			manager.GetUIManager.GetUICamera.cachedCamera.enabled = true;
			manager.GetUIManager.GetStageClear.EventStart();
		}
	}
}
