/*
 * Init stores the manager and registers three event keys, one for each handler. Each handler
 * passes one key to SelectShow and then the same key to Show, opening the sofa close-up or one of
 * its two cushion views.
 */
using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
	public class Sofa : ReferenceEvent, IReference
	{
		BaseGameManager manager;


		public void Init(BaseGameManager _manager)
		{
			manager = _manager;
			manager.GetCommonMethod.SetEvent("ソファ", OnUp);
			manager.GetCommonMethod.SetEvent("ソファ左クッション", OnSofaLeft);
			manager.GetCommonMethod.SetEvent("ソファ右クッション", OnSofaRight);
		}

		public void OnUp()
		{
			manager.GetUpScreen.SelectShow("ソファ");
			manager.GetUpScreen.Show("ソファ");
		}

		public void OnSofaLeft()
		{
			manager.GetUpScreen.SelectShow("ソファ左クッション上げ");
			manager.GetUpScreen.Show("ソファ左クッション上げ");
		}
		public void OnSofaRight()
		{
			manager.GetUpScreen.SelectShow("ソファ右クッション上げ");
			manager.GetUpScreen.Show("ソファ右クッション上げ");
		}


	}
}
