/*
 * While the left button is held over a 2D collider named Col, turns the Rota object to face the
 * pointer in UpCamera world space, and records its y angle on the first frame of each press.
 */
using UnityEngine;

public class Opantsu : MonoBehaviour {
	
	public GameObject dummyPointer;
	
	private Camera ui_camera;
	
	private float dummyOffset;
	
	private RaycastHit hit;
	
	private bool mouseIsUp = true;
	
	void Start() {
		dummyPointer = GameObject.Find("Rota");
		this.ui_camera = GameObject.Find( "UpCamera" ).GetComponent<Camera>();
	}
	
	
	void Update() {
		
		if( Input.GetMouseButton(0) ) {
			Vector3 vec = ui_camera.ScreenToWorldPoint( Input.mousePosition );
			// この位置がオブジェスクリかの判定
			
			Collider2D coll = Physics2D.OverlapPoint(vec);
			
			if (coll && coll.transform.name == "Col") {
				dummyPointer.transform.LookAt(vec);
				if (mouseIsUp) {
					dummyOffset = dummyPointer.transform.eulerAngles.y;
					mouseIsUp = false;
				}
			}
		} else {
			// Rearms the first-frame capture for the next press.
			if (!mouseIsUp) {
				mouseIsUp = true;
			}
		}
	}
}
