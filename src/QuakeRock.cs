/*
 * Each frame rolls Random.Range(0, 20), whose integer form excludes 20, so a fall starts with a 1
 * in 20 chance unless one is under way. A fall restarts the rock's TweenPosition, shows its sprite
 * and enables its collider; two seconds later IFallFlgChange resets and hides it and clears
 * fallflg. Init puts the rock in that hidden state directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuakeRock : MonoBehaviour 
{
	[SerializeField]
	private GameObject rock;
	bool rockswitch;
	/// <summary>
	/// Set while a fall is in progress, blocking new falls until IFallFlgChange or Init clears it.
	/// </summary>
	bool fallflg;
	void Update () 
	{
		int rand = Random.Range(0, 20);
		if(rand == 1)
		{
			rockswitch = true;
		}else
		{
			rockswitch = false;
		}
		RockSwitch();
	}

	public void Init()
	{
		TweenPosition rocktween = rock.GetComponent<TweenPosition>();
		rocktween.ResetToBeginning();
		SpriteRenderer rockrender = rock.GetComponent<SpriteRenderer>();
		rockrender.enabled = false;
		Collider2D rockcol = rock.GetComponent<Collider2D>();
		rockcol.enabled = false;
		fallflg = false;
	}

	private void RockSwitch()
	{
		if(rockswitch && fallflg == false)
		{
			TweenPosition rocktween = rock.GetComponent<TweenPosition>();
			rocktween.ResetToBeginning();
			rocktween.PlayForward();
			fallflg = true;
			SpriteRenderer rockrender = rock.GetComponent<SpriteRenderer>();
			rockrender.enabled = true;
			Collider2D rockcol = rock.GetComponent<Collider2D>();
			rockcol.enabled = true;
			StartCoroutine(IFallFlgChange());
		}
	}

	private IEnumerator IFallFlgChange()
	{
		yield return CoroutineCommon.Wait(2f);
		TweenPosition rocktween = rock.GetComponent<TweenPosition>();
		rocktween.ResetToBeginning();
		SpriteRenderer rockrender = rock.GetComponent<SpriteRenderer>();
		rockrender.enabled = false;
		Collider2D rockcol = rock.GetComponent<Collider2D>();
		rockcol.enabled = false;
		fallflg = false;
	}
	

}
