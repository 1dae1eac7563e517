/*
 * Three buttons each cycle their own list of text objects, showing one entry at a time. Each press
 * hides the current entry and advances its index at once. After 0.1 s it re-enables the button
 * sprite, shows the new entry and checks for the target combination, which it reports through the
 * callback given to Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InputSt07 : MonoBehaviour {
	[SerializeField]
	private List<SpriteRenderer> btns = new List<SpriteRenderer>();
	[SerializeField]
	private List<GameObject> text00 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text01 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text02 = new List<GameObject>();

	/// <summary>
	/// Index of the entry shown in each list; it wraps to 0 past the list end, so with three
	/// entries it runs 0, 1, 2, 0.
	/// </summary>
	private int text00cnt = 0;
	private int text01cnt = 0;
	private int text02cnt = 0;

	/// <summary>
	/// Never cleared here, so each match appends three more values to what the callback already
	/// received.
	/// </summary>
	private List<int> pushed = new List<int>();

	public InputSt07Check st07Check = null;

	public void Init( InputSt07Check check ){
		this.st07Check = check;
	}

	public void OnBtn00(){
		AudioController.Play( "door_btn" );
		this.btns[0].enabled = false;
		
		this.text00[text00cnt].SetActive( false );
		text00cnt += 1;
		if( this.text00cnt >= this.text00.Count ){
			text00cnt = 0;
		}
		this.StartCoroutine( I00Input() );
	}
	private IEnumerator I00Input() {
		yield return CoroutineCommon.Wait( 0.1f );
		this.btns[0].enabled = true;
		this.text00[text00cnt].SetActive( true );
		InputCheck();
	}
	
	public void OnBtn01(){
		AudioController.Play( "door_btn" );
		this.btns[1].enabled = false;
		
		this.text01[text01cnt].SetActive( false );
		text01cnt += 1;
		if( this.text01cnt >= this.text01.Count ){
			text01cnt = 0;
		}
		this.StartCoroutine( I01Input() );
	}
	private IEnumerator I01Input() {
		yield return CoroutineCommon.Wait( 0.1f );
		this.btns[1].enabled = true;
		this.text01[text01cnt].SetActive( true );
		InputCheck();
	}

	public void OnBtn02(){
		AudioController.Play( "door_btn" );
		this.btns[2].enabled = false;
		
		this.text02[text02cnt].SetActive( false );
		text02cnt += 1;
		if( this.text02cnt >= this.text02.Count ){
			text02cnt = 0;
		}
		this.StartCoroutine( I02Input() );
	}
	private IEnumerator I02Input() {
		yield return CoroutineCommon.Wait( 0.1f );
		this.btns[2].enabled = true;
		this.text02[text02cnt].SetActive( true );
		InputCheck();
	}

	private void InputCheck(){
		// Matches only when the lists show entries 0, 2 and 1 respectively, checked after every
		// press of any button.
		if( this.text00cnt == 0 && this.text01cnt == 2 && this.text02cnt == 1 ){
			this.pushed.Add( this.text00cnt );
			this.pushed.Add( this.text01cnt );
			this.pushed.Add( this.text02cnt );
			if( this.st07Check != null ){
				this.st07Check( this.pushed );
			}
		}
	}

}

public delegate void InputSt07Check(List<int> pushedkey);
