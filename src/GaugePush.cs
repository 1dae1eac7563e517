/*
 * Fills a horizontal gauge while a button is held and reports GaugeOK once the count reaches 100.
 * Releasing pauses the fill without emptying it, and GaugeInit empties it.
 */
using UnityEngine;

public class GaugePush : MonoBehaviour {
	[SerializeField]
	private GameObject gaugeobj;
	[SerializeField]
	private GameObject btn;
	private int gauge;
	private float scalenum;
	private bool pushflg;

	void Update(){
		if( this.pushflg ){
			this.gauge++;
			// Scale x is gauge/100, so 50 held frames give 0.5; it keeps growing past 1 while the
			// button is held.
			scalenum = (float)this.gauge/100;
			this.gaugeobj.GetComponent< Transform >().localScale = new Vector3( this.scalenum , 1.0f, 0.0f );
			// GaugeOK is sent again on every held frame once the count is at or above 100.
			if( this.gauge >= 100.0f ){
				BaseGameManager.Instance.SendMessage( "GaugeOK" );
			}
		}
	}

	public void GaugeInit(){
		this.gauge = 0;
		this.scalenum = 0.0f;
		this.pushflg = false;
		this.gaugeobj.GetComponent< Transform >().localScale = new Vector3( 0.0f , 1.0f, 0.0f );
	}

	public void OnBtn(){
		AudioController.Play( "door_btn" );
		BaseGameManager.Instance.SendMessage( "NeedleStart" );
		this.btn.GetComponent< SpriteRenderer >().enabled = false;
		this.pushflg = true;
		this.gauge++;
		if( this.gauge >= 100.0f ){
			BaseGameManager.Instance.SendMessage( "GaugeOK" );
		}
	}
	
	public void ReleaseBtn(){
		this.btn.GetComponent< SpriteRenderer >().enabled = true;
		this.pushflg = false;
	}

}
