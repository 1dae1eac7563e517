/*
 * Init binds two events for the suite bed: the plain view and the turned-back view. Each handler
 * calls SelectShow and then Show with a screen name that differs from its event name: ベッドスウィート and
 * ベッドスウィート02.
 */
using UnityEngine;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  ベッド
    /// </summary>
    public class SweetBed : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public SweetBed(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("スウィートルームベッド", OnUp);
            manager.GetCommonMethod.SetEvent("スウィートルームベッドめくり", OnOpen);
		}

		public void OnUp(){
            manager.GetUpScreen.SelectShow("ベッドスウィート");
            manager.GetUpScreen.Show ("ベッドスウィート");
		}

        public void OnOpen()
        {
            manager.GetUpScreen.SelectShow("ベッドスウィート02");
            manager.GetUpScreen.Show("ベッドスウィート02");
        }
    }

}
