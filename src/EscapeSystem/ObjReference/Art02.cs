/*
 * Init stores the manager and binds the common event 絵画02 to OnUp, which shows the close-up screen
 * of the same name.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  絵画02
    /// </summary>
    public class Art02 : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Art02(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("絵画02", OnUp);
		}

		public void OnUp(){
			manager.GetUpScreen.Show ("絵画02");
		}
    }

}
