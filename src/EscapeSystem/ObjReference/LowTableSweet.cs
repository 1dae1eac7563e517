/*
 * Init must run first: it stores the manager and registers OnUp, which opens a close-up through
 * GetUpScreen.Show.
 */
using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
	public class LowTableSweet : ReferenceEvent, IReference
	{
		BaseGameManager manager;


		public void Init(BaseGameManager _manager)
		{
			manager = _manager;
			manager.GetCommonMethod.SetEvent("スウィートルームローテーブル", OnUp);
		}

		public void OnUp()
		{
			manager.GetUpScreen.Show("ローテーブルスウィート");
		}


	}
}
