/*
 * Init stores the manager and registers OnUp; OnUp opens a close-up whose key differs from the
 * registered event key.
 */
using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
	public class PlantSweet : ReferenceEvent, IReference
	{
		BaseGameManager manager;


		public void Init(BaseGameManager _manager)
		{
			manager = _manager;
			manager.GetCommonMethod.SetEvent("スウィートルーム植物", OnUp);
		}

		public void OnUp()
		{
			manager.GetUpScreen.Show("植物02");
		}


	}
}
