/*
 * Three body sections each step through their own list of alternative objects on every tap,
 * wrapping back to the first. After any step, the session flag 蛇向きOK is set true only for top 2,
 * middle 2, bottom 1, and false otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnakeMove : MonoBehaviour {	
	[SerializeField]
	private List<GameObject> tops = new List<GameObject>();
	[SerializeField]
	private List<GameObject> mids = new List<GameObject>();
	[SerializeField]
	private List<GameObject> bottoms = new List<GameObject>();

	private int topcnt = 0;
	private int midcnt = 0;
	private int bottomcnt = 0;

	public void OnTopBody(){
		this.tops[ this.topcnt ].SetActive( false );
		this.topcnt++;
		// Wrap-around: with three entries, taps move the index 0, 1, 2, 0.
		if( this.topcnt >= this.tops.Count ){
			this.topcnt = 0;
		}
		this.tops[ this.topcnt ].SetActive( true );
		this.BodyCheck();
	}

	public void OnMiddleBody(){
		this.mids[ this.midcnt ].SetActive( false );
		this.midcnt++;
		if( this.midcnt >= this.mids.Count ){
			this.midcnt = 0;
		}
		this.mids[ this.midcnt ].SetActive( true );
		this.BodyCheck();
	}

	public void OnBottomBody(){
		this.bottoms[ this.bottomcnt ].SetActive( false );
		this.bottomcnt++;
		if( this.bottomcnt >= this.bottoms.Count ){
			this.bottomcnt = 0;
		}
		this.bottoms[ this.bottomcnt ].SetActive( true );
		this.BodyCheck();
	}

	private void BodyCheck(){
		if( this.topcnt == 2 && this.midcnt == 2 && this.bottomcnt == 1 ){
			Session.SetBoolean( "蛇向きOK", true );
		} else {
			Session.SetBoolean( "蛇向きOK", false );
		}
	}
}
