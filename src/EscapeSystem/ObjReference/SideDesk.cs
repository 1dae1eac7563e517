/*
 * Init binds three events for the side desk: the desk view and its upper and lower drawers. Each
 * handler calls SelectShow and then Show. The drawer handlers open screens whose names end in 開け
 * and pass Show a callback that plays the Drawer sound.
 */
using UnityEngine;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  サイドデスク
    /// </summary>
    public class SideDesk : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public SideDesk(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("サイドデスク", OnUp);
            manager.GetCommonMethod.SetEvent ("サイドデスク上", OnUpSideDeskTop);
            manager.GetCommonMethod.SetEvent ("サイドデスク下", OnUpSideDeskBottom);
		}

		public void OnUp(){
			manager.GetUpScreen.SelectShow ("サイドデスク");
			manager.GetUpScreen.Show ("サイドデスク");
		}

        public void OnUpSideDeskTop()
        {
            manager.GetUpScreen.SelectShow("サイドデスク上開け");
            // When the callback runs is up to Show. OnUp passes no callback, so only the drawers
            // play the sound.
            manager.GetUpScreen.Show("サイドデスク上開け",()=>AudioController.Play("Drawer")); 
        }

        public void OnUpSideDeskBottom()
        {
            manager.GetUpScreen.SelectShow("サイドデスク下開け");
            manager.GetUpScreen.Show("サイドデスク下開け",()=>AudioController.Play("Drawer"));
        }
    }

}
