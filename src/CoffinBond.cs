/*
 * Hides one of four bond objects per call, but only while the session boolean アイテムナイフSt16 is true,
 * and counts each hide; when the count reaches 4 it sends BondSAfter to the BaseGameManager
 * singleton.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST16棺桶の紐。
/// </summary>
public class CoffinBond : MonoBehaviour 
{
	[SerializeField]
	private List<GameObject> bonds = new List<GameObject>();
	/// <summary>
	/// Number of hides so far across all four handlers; BondSAfter is sent only on the call that
	/// makes this exactly 4, not on later calls.
	/// </summary>
	int bondcnt =0;
	
	public void OnBond00()
	{
		if(Session.GetBoolean("アイテムナイフSt16", false))
		{
			bonds[0].SetActive(false);
			bondcnt++;
			if(bondcnt == 4)
			{
				Singleton<BaseGameManager>.Instance.SendMessage("BondSAfter");
			}
		}
	}
	
	public void OnBond01()
	{
		if(Session.GetBoolean("アイテムナイフSt16", false))
		{
			bonds[1].SetActive(false);
			bondcnt++;
			if(bondcnt == 4)
			{
				Singleton<BaseGameManager>.Instance.SendMessage("BondSAfter");
			}
		}
	}
	
	public void OnBond02()
	{
		if(Session.GetBoolean("アイテムナイフSt16", false))
		{
			bonds[2].SetActive(false);
			bondcnt++;
			if(bondcnt == 4)
			{
				Singleton<BaseGameManager>.Instance.SendMessage("BondSAfter");
			}
		}
	}
	
	public void OnBond03()
	{
		if(Session.GetBoolean("アイテムナイフSt16", false))
		{
			bonds[3].SetActive(false);
			bondcnt++;
			if(bondcnt == 4)
			{
				Singleton<BaseGameManager>.Instance.SendMessage("BondSAfter");
			}
		}
	}
}
