/*
 * Init stores the manager and binds five common events to their own handlers: the bed itself plus
 * the left and right pillows and blankets. Every handler calls SelectShow and then Show on the
 * manager's close-up screen with one name. The pillow and blanket handlers use longer screen names
 * than their event names, while the bed uses ベッド for both.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  ベッド
    /// </summary>
    public class Bed : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public Bed(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("ベッド", OnUp);
            manager.GetCommonMethod.SetEvent("左枕", TapPillowLeft);
            manager.GetCommonMethod.SetEvent("右枕", TapPillowRight);
            manager.GetCommonMethod.SetEvent ("左タオルケット", TapTowelLeft);
            manager.GetCommonMethod.SetEvent("右タオルケット", TapTowelRight);
		}

		/// <summary>
		/// The same name goes to SelectShow before Show, as in every handler below.
		/// </summary>
		public void OnUp(){
			manager.GetUpScreen.SelectShow ("ベッド");
			manager.GetUpScreen.Show ("ベッド");
		}

        public void TapPillowLeft(){
            manager.GetUpScreen.SelectShow("ベッド左枕を持ち上げ");
            manager.GetUpScreen.Show("ベッド左枕を持ち上げ");
        }

        public void TapPillowRight()
        {
            manager.GetUpScreen.SelectShow("ベッド右枕を持ち上げ");
            manager.GetUpScreen.Show("ベッド右枕を持ち上げ");
        }

        public void TapTowelLeft(){
            manager.GetUpScreen.SelectShow("ベッド左タオルケットを持ち上げ");
            manager.GetUpScreen.Show("ベッド左タオルケットを持ち上げ");
        }

        public void TapTowelRight(){
            manager.GetUpScreen.SelectShow("ベッド右タオルケットを持ち上げ");
            manager.GetUpScreen.Show("ベッド右タオルケットを持ち上げ");
        }
    }
}
