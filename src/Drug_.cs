/*
 * Drags an object with the pointer at a fixed camera depth, keeping the grab offset so it does not
 * jump to the pointer. OnPress must run before OnDrag, which reuses its stored depth and offset.
 */
using UnityEngine;

public class Drug_ : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	/// <summary>
	/// When true, OnDrag gates each axis by limit_min and limit_max, compared against
	/// localPosition, and then clamps.
	/// </summary>
	public bool limit_on = false;
	public Vector2 limit_min;
	public Vector2 limit_max;

	public void OnPress()
	{
		screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}

	public void OnDrag()
	{
		Vector3 position = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 point = Camera.main.ScreenToWorldPoint(position) + offset;

		if(limit_on){
			//x軸の制限
			if(this.transform.localPosition.x <= limit_max.x + 0.01f && this.transform.localPosition.x >= limit_min.x - 0.01f){
				this.transform.position = new Vector3(point.x, this.transform.position.y, point.z);
			}
			//y軸の制限
			if(this.transform.localPosition.y <= limit_max.y + 0.01f && this.transform.localPosition.y >= limit_min.y - 0.01f){
				this.transform.position = new Vector3(this.transform.position.x, point.y, point.z);
			}
			// Clamps local x and y into range, e.g. x 1.3 with limit_max.x 1 becomes 1.
			OverReset();
		}else{
			this.transform.position = point;
		}
	}

	//限界点を超えたらリセット
	private void OverReset(){
		if(this.transform.localPosition.x > limit_max.x){
			this.transform.localPosition = new Vector3(limit_max.x, this.transform.localPosition.y, this.transform.localPosition.z);
		}
		if(this.transform.localPosition.x < limit_min.x){
			this.transform.localPosition = new Vector3(limit_min.x, this.transform.localPosition.y, this.transform.localPosition.z);
		}

		if(this.transform.localPosition.y > limit_max.y){
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, limit_max.y, this.transform.localPosition.z);
		}
		if(this.transform.localPosition.y < limit_min.y){
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, limit_min.y, this.transform.localPosition.z);
		}
	}
}
