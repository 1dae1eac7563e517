/*
 * Toggles four pressed-state objects: each OnTenkey method activates one list entry and its
 * matching ReleaseTenkey method deactivates it, keeping no state beyond those objects' active
 * flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TenkeySt24Btn : MonoBehaviour
{
	/// <summary>
	/// Needs at least four entries; key 04 uses index 3.
	/// </summary>
	[SerializeField]
	private List<GameObject>		tenkeypushs = new List<GameObject>();

	public void OnTenkey01()
	{
		tenkeypushs[0].SetActive( true );
	}

	public void ReleaseTenkey01()
	{
		tenkeypushs[0].SetActive( false );
	}

	public void OnTenkey02()
	{
		tenkeypushs[1].SetActive( true );
	}

	public void ReleaseTenkey02()
	{
		tenkeypushs[1].SetActive( false );
	}

	public void OnTenkey03()
	{
		tenkeypushs[2].SetActive( true );
	}

	public void ReleaseTenkey03()
	{
		tenkeypushs[2].SetActive( false );
	}

	public void OnTenkey04()
	{
		tenkeypushs[3].SetActive( true );
	}

	public void ReleaseTenkey04()
	{
		tenkeypushs[3].SetActive( false );
	}
}
