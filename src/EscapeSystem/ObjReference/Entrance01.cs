/*
 * When the 出口ドア event fires, OnMove switches straight to the stage of the same name with no sound,
 * fade or lock, then updates the toolbar location.
 */
using UnityEngine;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;
using UI;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  出口ドア
    /// </summary>
    public class Entrance01 : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Entrance01(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("出口ドア", OnMove);
		}

		public void OnMove(){
			manager.GetBgObj.ActiveStage ("出口ドア", "出口ドア");
            manager.GetUIManager.ToolBar.MovedLocation("出口ドア");
            // Same arrow settings as the other stage moves: the back arrow gets true as the second
            // argument, and left and right get false for both.
            manager.GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
            manager.GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,false);
            manager.GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,false);
        }
    }
}
