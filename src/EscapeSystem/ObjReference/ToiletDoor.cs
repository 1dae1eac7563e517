/*
 * Moves the player to the toilet stage when the トイレ移動 event fires, in the same way as the bedroom
 * door. OnMove plays the door sound, locks the whole toolbar and starts IMoveFade. IMoveFade
 * switches the stage, toolbar location and arrows inside a CameraFade transition and unlocks once
 * it finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UI;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{

    /// <summary>
    ///  トイレのドア
    /// </summary>
    public class ToiletDoor : ReferenceEvent, IReference
    {
        private BaseGameManager manager;
        /// <summary>
        /// This list is not read or written anywhere.
        /// </summary>
        private List<TweenAlpha> movefade = new List<TweenAlpha>();

        public ToiletDoor() { }

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("トイレ移動", OnMove);
		}

        /// <summary>
        /// トイレへ移動
        /// </summary>
        public void OnMove()
        {
            AudioController.Play("DoorOpen");
            manager.EventLock(ToolBarType.All, true);
            StartCoroutine(IMoveFade());
        }

        /// <summary>
        /// トイレへ移動フェード
        /// </summary>
        private IEnumerator IMoveFade()
        {
            // The stage switch runs in the callback handed to the 0.4-second transition, not
            // before the transition starts.
            yield return CameraFade.Trans(0.4f, () =>
            {
                manager.GetBgObj.ActiveStage("トイレ", "トイレ");
                manager.GetUIManager.ToolBar.MovedLocation("トイレ");
                manager.GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                manager.GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                manager.GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            });
            // Unlocking waits for the transition to return, so taps are blocked for the whole
            // fade.
            manager.EventLock(ToolBarType.All, false);
        }
    }

}
