/*
 * Sixteen independent two-state toggles: each On method flips its own flag and shows entry 0 or
 * entry 1 of its own list while hiding the other. The flags start false, so the first press of any
 * button shows entry 0 and the next press brings back entry 1. No toggle reads another's state,
 * and every list needs at least two entries.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// So28のメモ書き盤面です。
/// </summary>
public class ItemMemoChange : MonoBehaviour
{
	/// <summary>
	/// All flags start false, so the first press of each button takes the branch that shows entry
	/// 0.
	/// </summary>
	bool flg00 = false;
	bool flg01 = false;
	bool flg02 = false;
	bool flg03 = false;
	bool flg04 = false;
	bool flg05 = false;
	bool flg06 = false;
	bool flg07 = false;
	bool flg08 = false;
	bool flg09 = false;
	bool flg10 = false;
	bool flg11 = false;
	bool flg12 = false;
	bool flg13 = false;
	bool flg14 = false;
	bool flg15 = false;
	/// <summary>
	/// Each textNN list pairs with flgNN and OnNN by number; only indexes 0 and 1 are ever used.
	/// </summary>
	[SerializeField]
	private List<GameObject> text00 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text01 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text02 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text03 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text04 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text05 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text06 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text07 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text08 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text09 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text10 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text11 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text12 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text13 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text14 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text15 = new List<GameObject>();
	/// <summary>
	/// アイテムメモC00番ボタンを押した時の動作
	/// </summary>
	public void On00()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg00 == false)
		{
			// First press: entry 0 of text00 appears, entry 1 hides, and flg00 becomes true so the
			// next press takes the else branch.
			text00[0].SetActive(true);
			text00[1].SetActive(false);
			flg00 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			// Second press: entry 1 is shown again and flg00 returns to false, so presses
			// alternate indefinitely.
			text00[0].SetActive(false);
			text00[1].SetActive(true);
			flg00 = false;
		}
	}
	/// <summary>
	/// アイテムメモC01番ボタンを押した時の動作
	/// </summary>
	public void On01()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg01 == false)
		{
			// Same toggle for button 01: false shows entry 0 of text01 and sets flg01 so the next
			// call reverts it.
			text01[0].SetActive(true);
			text01[1].SetActive(false);
			flg01 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text01[0].SetActive(false);
			text01[1].SetActive(true);
			flg01 = false;
		}
	}
	/// <summary>
	/// アイテムメモC02番ボタンを押した時の動作
	/// </summary>
	public void On02()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg02 == false)
		{
			// Button 02: a false flg02 leads here, showing entry 0 of text02 and arming the else
			// branch.
			text02[0].SetActive(true);
			text02[1].SetActive(false);
			flg02 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text02[0].SetActive(false);
			text02[1].SetActive(true);
			flg02 = false;
		}
	}
	/// <summary>
	/// アイテムメモC03番ボタンを押した時の動作
	/// </summary>
	public void On03()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg03 == false)
		{
			// Button 03: text03 entry 0 shown, entry 1 hidden, flg03 set true.
			text03[0].SetActive(true);
			text03[1].SetActive(false);
			flg03 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text03[0].SetActive(false);
			text03[1].SetActive(true);
			flg03 = false;
		}
	}
	/// <summary>
	/// アイテムメモC04番ボタンを押した時の動作
	/// </summary>
	public void On04()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg04 == false)
		{
			// Button 04: with flg04 false, entry 0 of text04 becomes the visible one.
			text04[0].SetActive(true);
			text04[1].SetActive(false);
			flg04 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text04[0].SetActive(false);
			text04[1].SetActive(true);
			flg04 = false;
		}
	}
	/// <summary>
	/// アイテムメモC05番ボタンを押した時の動作
	/// </summary>
	public void On05()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg05 == false)
		{
			// Button 05: first of each pair of presses shows text05 entry 0.
			text05[0].SetActive(true);
			text05[1].SetActive(false);
			flg05 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text05[0].SetActive(false);
			text05[1].SetActive(true);
			flg05 = false;
		}
	}
	/// <summary>
	/// アイテムメモC06番ボタンを押した時の動作
	/// </summary>
	public void On06()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg06 == false)
		{
			// Button 06: flg06 false selects entry 0 of text06 and flips the flag.
			text06[0].SetActive(true);
			text06[1].SetActive(false);
			flg06 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text06[0].SetActive(false);
			text06[1].SetActive(true);
			flg06 = false;
		}
	}
	/// <summary>
	/// アイテムメモC07番ボタンを押した時の動作
	/// </summary>
	public void On07()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg07 == false)
		{
			// Button 07: shows entry 0 of text07 and records that with flg07 true.
			text07[0].SetActive(true);
			text07[1].SetActive(false);
			flg07 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text07[0].SetActive(false);
			text07[1].SetActive(true);
			flg07 = false;
		}
	}
	/// <summary>
	/// アイテムメモC08番ボタンを押した時の動作
	/// </summary>
	public void On08()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg08 == false)
		{
			// Button 08: flg08 false, so entry 0 of text08 is shown and entry 1 hidden.
			text08[0].SetActive(true);
			text08[1].SetActive(false);
			flg08 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text08[0].SetActive(false);
			text08[1].SetActive(true);
			flg08 = false;
		}
	}
	/// <summary>
	/// アイテムメモC09番ボタンを押した時の動作
	/// </summary>
	public void On09()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg09 == false)
		{
			// Button 09: shows text09 entry 0; the following call restores entry 1.
			text09[0].SetActive(true);
			text09[1].SetActive(false);
			flg09 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text09[0].SetActive(false);
			text09[1].SetActive(true);
			flg09 = false;
		}
	}
	/// <summary>
	/// アイテムメモC10番ボタンを押した時の動作
	/// </summary>
	public void On10()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg10 == false)
		{
			// Button 10: a false flg10 shows entry 0 of text10 and sets the flag.
			text10[0].SetActive(true);
			text10[1].SetActive(false);
			flg10 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text10[0].SetActive(false);
			text10[1].SetActive(true);
			flg10 = false;
		}
	}
	/// <summary>
	/// アイテムメモC11番ボタンを押した時の動作
	/// </summary>
	public void On11()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg11 == false)
		{
			// Button 11: text11 entry 0 shown, flg11 set so the next call hides it.
			text11[0].SetActive(true);
			text11[1].SetActive(false);
			flg11 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text11[0].SetActive(false);
			text11[1].SetActive(true);
			flg11 = false;
		}
	}
	/// <summary>
	/// アイテムメモC12番ボタンを押した時の動作
	/// </summary>
	public void On12()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg12 == false)
		{
			// Button 12: flg12 false selects entry 0 of text12.
			text12[0].SetActive(true);
			text12[1].SetActive(false);
			flg12 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text12[0].SetActive(false);
			text12[1].SetActive(true);
			flg12 = false;
		}
	}
	/// <summary>
	/// アイテムメモC13番ボタンを押した時の動作
	/// </summary>
	public void On13()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg13 == false)
		{
			// Button 13: shows entry 0 of text13 and sets flg13 true.
			text13[0].SetActive(true);
			text13[1].SetActive(false);
			flg13 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text13[0].SetActive(false);
			text13[1].SetActive(true);
			flg13 = false;
		}
	}
	/// <summary>
	/// アイテムメモC14番ボタンを押した時の動作
	/// </summary>
	public void On14()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg14 == false)
		{
			// Button 14: flg14 false, so entry 0 of text14 is shown.
			text14[0].SetActive(true);
			text14[1].SetActive(false);
			flg14 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text14[0].SetActive(false);
			text14[1].SetActive(true);
			flg14 = false;
		}
	}
	/// <summary>
	/// アイテムメモC15番ボタンを押した時の動作
	/// </summary>
	public void On15()
	{
		/// <summary>
		/// true以外では、オンをtrueと、オフをfalseに設定します。
		/// </summary>

		if (flg15 == false)
		{
			// Button 15: shows text15 entry 0; a second press restores entry 1.
			text15[0].SetActive(true);
			text15[1].SetActive(false);
			flg15 = true;
		}
		/// <summary>
		/// true以下では、オフをtrueと、オンをfalseに設定します。
		/// </summary>
		else
		{

			text15[0].SetActive(false);
			text15[1].SetActive(true);
			flg15 = false;
		}
	}

}
