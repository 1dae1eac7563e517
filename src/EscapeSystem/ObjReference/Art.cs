/*
 * Init stores the manager and binds the common event 絵画 to OnUp, which shows the close-up screen
 * of the same name.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  絵画
    /// </summary>
    public class Art : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Art(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("絵画", OnUp);
		}

		public void OnUp(){
			manager.GetUpScreen.Show ("絵画");
		}
    }

}
