/*
 * Init stores the manager and binds the event シンク to OnUp, which calls Show with the same name and
 * does not call SelectShow.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  シンク
    /// </summary>
    public class Sink : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Sink(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("シンク", OnUp);
		}

		public void OnUp(){
			manager.GetUpScreen.Show ("シンク");
		}
    }

}
