/*
 * Moves the player to the bedroom stage when the 寝室移動 event fires. OnMove plays the door sound,
 * locks the whole toolbar and starts IMoveFade. IMoveFade does the stage switch inside a
 * CameraFade transition and unlocks once the transition is over.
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
    ///  寝室ドア
    /// </summary>
    public class BedRoomDoor : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public BedRoomDoor(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("寝室移動", OnMove);
		}

        /// <summary>
        /// 寝室へ移動
        /// </summary>
        public void OnMove()
        {
            AudioController.Play("DoorOpen");
            manager.EventLock(ToolBarType.All, true);
            StartCoroutine(IMoveFade());
        }

        /// <summary>
        /// 寝室へ移動フェード
        /// </summary>
        private IEnumerator IMoveFade()
        {
            // The stage, toolbar location and arrows change inside the callback, at whatever point
            // of the 0.4-second fade CameraFade.Trans runs it.
            yield return CameraFade.Trans(0.4f, () =>
            {
                manager.GetBgObj.ActiveStage("寝室", "寝室");
                manager.GetUIManager.ToolBar.MovedLocation("寝室");
                manager.GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                manager.GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                manager.GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            });
            // Unlocking only after the yielded transition returns keeps input blocked for the
            // whole fade.
            manager.EventLock(ToolBarType.All, false);
        }
    }

}
