/*
 * Init registers OnMove under one key, but OnMove moves to a stage with a different name. It plays
 * the move sound, activates that stage, reports it to the toolbar and sets the arrows, with true
 * only for the back arrow.
 */
using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
	public class VerandaSweet : ReferenceEvent, IReference
	{
		BaseGameManager manager;


		public void Init(BaseGameManager _manager)
		{
			manager = _manager;
			manager.GetCommonMethod.SetEvent("ベランダスウィート", OnMove);
		}

		public void OnMove()
		{
			AudioController.Play("move");
			manager.GetBgObj.ActiveStage("テラススウィート", "テラススウィート");
			manager.GetUIManager.ToolBar.MovedLocation("テラススウィート");
			manager.GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
			manager.GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
			manager.GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
		}


	}
}
