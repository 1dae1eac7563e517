/*
 * When the 玄関ドア event fires, OnMove plays the move sound and switches straight to the 玄関の扉 stage
 * without a fade or toolbar lock, then updates the toolbar location.
 */
using UnityEngine;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  玄関ドア
    /// </summary>
    public class Entrance : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Entrance(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("玄関ドア", OnMove);
		}

		public void OnMove(){
            AudioController.Play("move");
            manager.GetBgObj.ActiveStage ("玄関の扉", "玄関の扉");
            manager.GetUIManager.ToolBar.MovedLocation("玄関の扉");
           
            // Only the back arrow gets true as the second argument; left and right get false for
            // both arguments.
            manager.GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
            manager.GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,false);
            manager.GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,false);

		}
    }
}
