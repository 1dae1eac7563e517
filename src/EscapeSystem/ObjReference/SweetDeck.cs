/*
 * Init registers OnMove. OnMove plays the move sound, activates the destination stage, reports the
 * new location to the toolbar and then sets the three bottom arrows, passing true as the second
 * argument only for the back arrow.
 */
using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
	public class SweetDeck : ReferenceEvent, IReference
	{
		BaseGameManager manager;


		public void Init(BaseGameManager _manager)
		{
			manager = _manager;
			manager.GetCommonMethod.SetEvent("スウィートルームデッキ", OnMove);
		}

		public void OnMove()
		{
			AudioController.Play("move");
			manager.GetBgObj.ActiveStage("デッキ", "デッキ");
			manager.GetUIManager.ToolBar.MovedLocation("デッキ");
			manager.GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
			manager.GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
			manager.GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
		}
	}
}
