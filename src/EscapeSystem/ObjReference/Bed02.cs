/*
 * Init stores the manager and binds the event ベッド02 to OnUp, which calls Show with the same name
 * and does not call SelectShow.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  ベッド02
    /// </summary>
    public class Bed02 : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Bed02(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("ベッド02", OnUp);
		}

		public void OnUp(){
			manager.GetUpScreen.Show ("ベッド02");
		}
    }

}
