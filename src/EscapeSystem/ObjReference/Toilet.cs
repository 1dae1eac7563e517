/*
 * Init binds three events for the toilet: its close-up and two raised views. Each handler calls
 * SelectShow and then Show with one screen name. The raised views use 便器上げ01 and 便器上げ02, while
 * their events are named 便器アップ01 and 便器アップ02.
 */
using UnityEngine;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  便器
    /// </summary>
    public class Toilet : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Toilet(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("便器", OnUp);
            manager.GetCommonMethod.SetEvent ("便器アップ01", OnToiletUp01);
            manager.GetCommonMethod.SetEvent("便器アップ02",OnToiletUp02);
		}

		public void OnUp(){
            manager.GetUpScreen.SelectShow ("便器");
			manager.GetUpScreen.Show ("便器");
		}

        public void OnToiletUp01()
        {
            manager.GetUpScreen.SelectShow("便器上げ01");
            manager.GetUpScreen.Show("便器上げ01");
        }

        public void OnToiletUp02()
        {
            manager.GetUpScreen.SelectShow("便器上げ02");
            manager.GetUpScreen.Show("便器上げ02");
        }
    }

}
