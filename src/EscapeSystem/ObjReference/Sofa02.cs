/*
 * Init stores the manager and registers three event keys, one for each handler, following the same
 * pattern as Sofa but with 02 keys. Each handler passes one key to SelectShow and then the same
 * key to Show.
 */
using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
	public class Sofa02 : ReferenceEvent, IReference
	{
		BaseGameManager manager;


		public void Init(BaseGameManager _manager)
		{
			manager = _manager;
			manager.GetCommonMethod.SetEvent("ソファ02", OnUp);
			manager.GetCommonMethod.SetEvent("ソファ左クッション02", OnSofaLeft);
			manager.GetCommonMethod.SetEvent("ソファ右クッション02", OnSofaRight);
		}

		public void OnUp()
		{
			manager.GetUpScreen.SelectShow("ソファ02");
			manager.GetUpScreen.Show("ソファ02");
		}

		public void OnSofaLeft()
		{
			manager.GetUpScreen.SelectShow("ソファ02左クッション上げ");
			manager.GetUpScreen.Show("ソファ02左クッション上げ");
		}
		public void OnSofaRight()
		{
			manager.GetUpScreen.SelectShow("ソファ02右クッション上げ");
			manager.GetUpScreen.Show("ソファ02右クッション上げ");
		}


	}
}
