/*
 * Keypad whose buttons are identified by their object names, parsed as list indices. A press locks
 * game events and hides that button. After 0.2 s it unlocks, records the index and hands the whole
 * press history to the callback from Init. BoxMiss shows every button again, and keyInit or
 * PushedKeyClear empty the history.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class TenkeySt09 : MonoBehaviour {
	[SerializeField]
	private List<GameObject> btns = new List<GameObject>();
	
	public St09Check st09check = null;
	
	public void Init( St09Check check ){
		this.st09check = check;
	}

	List<int> pushes = new List<int>();
	
	public void keyInit(){
		this.pushes.Clear();
	}

	public void BoxMiss(){
		for( int i = 0 ; i < this.btns.Count ; i++ ){
			btns[ i ].SetActive( true );
		}
	}

	public void OnKey( GameObject obj ){
		this.KeyPush( obj.name );
	}
	
	private void KeyPush( string name ){
		AudioController.Play( "door_btn" );
		BaseGameManager.Instance.EventLock( true );
		int index = -1;
		int.TryParse( name , out index );
		if( index == -1 ){
			return;
		}
		this.StartCoroutine( IPush( index ) );
	}
	private IEnumerator IPush( int index ) {
		this.btns[ index ].SetActive( false );
		yield return CoroutineCommon.Wait( 0.2f );
		BaseGameManager.Instance.EventLock( false );
		this.pushes.Add( index );
		this.PushedKeyCheck();
	}
	
	private void PushedKeyCheck(){
		if( this.st09check != null ){
			this.st09check( pushes );
		}
	}

	public void PushedKeyClear(){
		this.pushes.Clear();
	}

}
