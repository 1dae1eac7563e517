/*
 * Init stores the manager and binds two events: 椅子 opens the chair close-up and 椅子上げ opens its
 * raised view. Each handler calls SelectShow before Show with the same name.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  椅子
    /// </summary>
    public class Chair : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Chair(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("椅子", OnUp);
            manager.GetCommonMethod.SetEvent ("椅子上げ", OnChairUp);
		}

		public void OnUp(){
            manager.GetUpScreen.SelectShow ("椅子");
			manager.GetUpScreen.Show ("椅子");
		}

        public void OnChairUp(){
            manager.GetUpScreen.SelectShow ("椅子上げ");
            manager.GetUpScreen.Show ("椅子上げ");
                }
    }
}
