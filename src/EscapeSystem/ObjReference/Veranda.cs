/*
 * Init registers OnMove. OnMove plays the move sound, activates the destination stage, reports the
 * location to the toolbar and sets the three bottom arrows, passing true as the second argument
 * only for the back arrow.
 */
using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
	public class Veranda : ReferenceEvent, IReference
	{
		BaseGameManager manager;


		public void Init(BaseGameManager _manager)
		{
			manager = _manager;
			manager.GetCommonMethod.SetEvent("ベランダ", OnMove);
		}

		public void OnMove()
		{
			AudioController.Play("move");
			manager.GetBgObj.ActiveStage("ベランダ", "ベランダ");
			manager.GetUIManager.ToolBar.MovedLocation("ベランダ");
			manager.GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
			manager.GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
			manager.GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
		}
	}
}
