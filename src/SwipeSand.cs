/*
 * Fades a sprite as the player swipes across it and tells the game manager SandAfter once its
 * alpha falls below 0.2, and again on every later drag frame.
 */
using UnityEngine;

public class SwipeSand : MonoBehaviour {
	public GameStage09 manager;
	private Vector3 start_pos;
	private Vector3 direction_pos;
	
	void OnMouseDown() {
		this.start_pos = Input.mousePosition;
	}
	
	void OnMouseDrag() {
		this.direction_pos = Input.mousePosition - start_pos;
		ScrubAction();
	}
	
	void ScrubAction() {
		float elapsedTime = 0.0f;
		elapsedTime += Time.deltaTime;
		SpriteRenderer renderer = this.GetComponent< SpriteRenderer >();

		// Only the first axis direction past 50 pixels counts. Alpha moves toward 0 by
		// |distance|·0.0005 of itself per frame, so 200 px removes 10%, and 2000 px or more clears
		// it because Lerp clamps.
		if( this.direction_pos.x > 50.0f ) {
			float aPer = Mathf.Lerp( renderer.color.a , 0f , direction_pos.x * 0.0005f );
			renderer.SetColor(  aPer );
		} else if( this.direction_pos.x < -50.0f ) {
			float aPer = Mathf.Lerp( renderer.color.a , 0f , direction_pos.x * -0.0005f );
			renderer.SetColor(  aPer );
		} else if( this.direction_pos.y > 50.0f ) {
			float aPer = Mathf.Lerp( renderer.color.a , 0f , direction_pos.y * 0.0005f );
			renderer.SetColor(  aPer  );
		} else if( this.direction_pos.y < -50.0f ) {
			float aPer = Mathf.Lerp( renderer.color.a , 0f , direction_pos.y * -0.0005f );
			renderer.SetColor( aPer );
		}
		
		if( renderer.color.a < 0.2f ){
			BaseGameManager.Instance.SendMessage( "SandAfter" , SendMessageOptions.DontRequireReceiver );
		}
	}
}
