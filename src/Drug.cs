/*
 * Drags two linked objects over a board, with Test_02 kept 1.25 units right of Test_01. Touching
 * four target zones, each once and in any order, finishes a round, and the third round notifies
 * the game manager. Releasing the mouse restarts both position tweens from where the objects
 * stand.
 */
using UnityEngine;

public class Drug : MonoBehaviour
{
	public Vector3 screenPoint;
	public Vector3 offset;
	public GameObject Test_01;
	public GameObject Test_02;
	public GameObject rotaobj;
	private Camera camera;
	private float currnet_x;
	private float currnet_y;
	private float currnet_z;
	/// <summary>
	/// Each flag marks one target zone as already counted in the current round, so lingering in a
	/// zone adds only one point.
	/// </summary>
	private bool flg01;
	private bool flg02;
	private bool flg03;
	private bool flg04;
	private int cntrota;
	private int cntpoint;
		
	// Use this for initialization
	void Start(){
		this.camera = GameObject.Find( "UpCamera" ).GetComponent<Camera>();
	}

	/// <summary>
	/// Only the camera's z is used later, as the screen depth for ScreenToWorldPoint; the object's
	/// position becomes the offset added to every drag point.
	/// </summary>
	void OnMouseDown(){
		screenPoint = camera.transform.position;
		offset = transform.position;
	}

	void OnMouseUp(){
		TweenPosition pos01 = this.Test_01.GetComponent< TweenPosition >();
		TweenPosition pos02 = this.Test_02.GetComponent< TweenPosition >();
		pos01.from = this.Test_01.transform.localPosition;
		pos02.from = this.Test_02.transform.localPosition;
		pos01.ResetToBeginning();
		pos02.ResetToBeginning();
		pos01.enabled = true;
		pos02.enabled = true;
	}

	void OnMouseDrag(){
		Vector3 curScreenPoint = new Vector3( Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z );
		Vector3 curPosition = camera.ScreenToWorldPoint( curScreenPoint ) + offset;
		// Maps world to board coordinates: world (0, 31.5) gives (-0.6, 0.275), which lies inside
		// the first zone.
		this.currnet_x = curPosition.x * 0.05f - 0.6f;
		this.currnet_y = curPosition.y * 0.05f - 1.3f;
		this.currnet_z = curPosition.z;
		if( this.currnet_x < -0.4f && this.currnet_x > -0.8f && this.currnet_y < 0.3f && this.currnet_y > 0.1f ){
			Test_01.transform.localPosition = new Vector3( this.currnet_x, this.currnet_y, currnet_z );
			Test_02.transform.localPosition = new Vector3( this.currnet_x + 1.25f, this.currnet_y, currnet_z );
			// The four zones do not overlap, and the else-if chain scores at most one zone per
			// drag frame.
			if( this.currnet_x < -0.55f && this.currnet_x > -0.65f && this.currnet_y < 0.3f && this.currnet_y > 0.25f && !flg01 ){
				this.cntpoint++;
				this.flg01 = true;
				if( this.cntpoint == 4 ){
					RotaCnt();
				}
			} else if( this.currnet_x < -0.4f && this.currnet_x > -0.5f && this.currnet_y < 0.23f && this.currnet_y > 0.18f && !flg02 ){
				this.cntpoint++;
				this.flg02 = true;
				if( this.cntpoint == 4 ){
					RotaCnt();
				}
			} else if( this.currnet_x < -0.55f && this.currnet_x > -0.65f && this.currnet_y < 0.15f && this.currnet_y > 0.1f && !flg03 ){
				this.cntpoint++;
				this.flg03 = true;
				if( this.cntpoint == 4 ){
					RotaCnt();
				}
			} else if( this.currnet_x < -0.7f && this.currnet_x > -0.8f && this.currnet_y < 0.23f && this.currnet_y > 0.18f && !flg04 ){
				this.cntpoint++;
				this.flg04 = true;
				if( this.cntpoint == 4 ){
					RotaCnt();
				}
			}
		}
	}
	
	/// <summary>
	/// cntrota is not reset, so StatueRotaFinished is sent only when it reaches exactly 3.
	/// </summary>
	void RotaCnt(){
		this.cntrota++;
		this.cntpoint = 0;
		this.flg01 = false;
		this.flg02 = false;
		this.flg03 = false;
		this.flg04 = false;
		if( this.cntrota == 3 ){
			BaseGameManager.Instance.SendMessage( "StatueRotaFinished" );
		}
	}

}
