/*
 * When the 玄関前移動 event fires, OnMove plays the move sound and switches straight to the 玄関前 stage
 * without a fade or lock, then updates the toolbar location.
 */
using UnityEngine;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;
using UI;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  玄関
    /// </summary>
    public class EntranceFront : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public EntranceFront(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("玄関前移動", OnMove);
		}

		public void OnMove(){
            AudioController.Play("move");
            manager.GetBgObj.ActiveStage ("玄関前", "玄関前");
            manager.GetUIManager.ToolBar.MovedLocation("玄関前");
           
            // Only the back arrow gets true as the second argument; left and right get false
            // twice.
            manager.GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
            manager.GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,false);
            manager.GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false,false);

		}
    }
}
