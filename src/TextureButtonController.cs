/*
 * Gives a GUITexture the same press-and-release behaviour by shifting its pixelInset, reading the
 * first two touches as well as the mouse.
 */
using UnityEngine;

public class TextureButtonController : MonoBehaviour {
	public bool isDown=false;
	public float incX=3;
	public float incY=3;
	
	// Update is called once per frame
	void Update () {

		for(int i=0;i<2;i++){
			// The touchCount>i test keeps GetTouch from reading a touch that does not exist, so a
			// second finger can press while the first is held.
			if(Input.touchCount>i && Input.GetTouch(i).phase==TouchPhase.Began){
				touchStart(Input.GetTouch(i).position);
			}

			//tap end
			if(Input.touchCount>i && Input.GetTouch(i).phase==TouchPhase.Ended){
				touchEnd(Input.GetTouch(i).position);
			}
		}

		//単タップ判定
		if(Input.GetMouseButtonDown(0)){
			touchStart(Input.mousePosition);
		}
		
		//タップ終了
		if(Input.GetMouseButtonUp(0)){
			touchEnd(Input.mousePosition);
		}
	}

	void touchStart(Vector3 pos){
		//位置がボタン内なら
		if(!isDown && guiTexture.HitTest(pos)){
			Rect v=gameObject.guiTexture.pixelInset;
			
			v.x+=incX;
			v.y-=incY;
			
			gameObject.guiTexture.pixelInset=v;
			
			isDown=true;
		}
	}
	void touchEnd(Vector3 pos){
		//押下中なら
		if(isDown){
			Rect v=gameObject.guiTexture.pixelInset;
			
			v.x-=incX;
			v.y+=incY;
			
			gameObject.guiTexture.pixelInset=v;
			
			isDown=false;
		}
	}
}
