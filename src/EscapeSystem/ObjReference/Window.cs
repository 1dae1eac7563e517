/*
 * Init registers two events. Each handler calls SelectShow and then Show with a single key, and
 * OnUpWindow also passes Show a callback that plays the Windows_Open sound.
 */
using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
	public class Window : ReferenceEvent, IReference
	{
		BaseGameManager manager;


		public void Init(BaseGameManager _manager)
		{
			manager = _manager;
			manager.GetCommonMethod.SetEvent("窓", OnUp);
			manager.GetCommonMethod.SetEvent("窓開け", OnUpWindow);
		}

		public void OnUp()
		{
			manager.GetUpScreen.SelectShow("窓閉め");
			manager.GetUpScreen.Show("窓閉め");
		}


		public void OnUpWindow()
		{
			manager.GetUpScreen.SelectShow("窓開け");
			// The sound is not played here directly; Show receives the lambda and decides when to
			// call it.
			manager.GetUpScreen.Show("窓開け", () => 
				{
					AudioController.Play("Windows_Open");
				});
		}



	}
}
