/*
 * Turns a GUIText into a press button: a mouse press or first touch beginning inside the text
 * shifts it incX right and incY down and sets isDown, and a later release anywhere shifts it back
 * and clears isDown.
 */
using UnityEngine;

public class TextButtonController : MonoBehaviour {
	public bool isDown=false;
	public float incX=3;
	public float incY=3;
	
	// Update is called once per frame
	void Update () {
		//単タップ判定
		if(Input.GetMouseButtonDown(0)){
			touchStart(Input.mousePosition);
		}
		if(Input.touchCount>0 &&Input.GetTouch(0).phase==TouchPhase.Began){
			touchStart(Input.GetTouch(0).position);
		}

		//tap end
		if(Input.GetMouseButtonUp(0)){
			touchEnd(Input.mousePosition);
		}
		if(Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Ended){
			touchEnd(Input.GetTouch(0).position);
		}
	}

	
	void touchStart(Vector3 pos){

		
		//位置がボタン内なら
		if(!isDown && guiText.HitTest(pos)){
			Vector2 v=gameObject.guiText.pixelOffset;
			v.x+=incX;
			v.y-=incY;
			
			gameObject.guiText.pixelOffset=v;
			
			isDown=true;
		}
		
	}
	void touchEnd(Vector3 pos){
		//押下中なら
		if(isDown){
			Vector2 v=gameObject.guiText.pixelOffset;
			v.x-=incX;
			v.y+=incY;
			
			gameObject.guiText.pixelOffset=v;
			
			isDown=false;
		}
	}
}
