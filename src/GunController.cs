/*
 * Aims this object each frame from arrow keys, a joystick's position and a one-finger touch drag,
 * and fires on Space while canFire is true. Start derives touch rotation factors from the screen
 * size and sets bulletCount from the shared ParameterHandler.stage. FireBullet spawns a bullet
 * prefab at the gun, pushes it forward, clears canFire and spends one bullet.
 */
using UnityEngine;

public class GunController : MonoBehaviour {
	public float rotateSpeed;
	public GameObject bulletFab;
	public float fireFoace;
	public GameObject singleJoyStick;
	public Joystick joystick;
	public int bulletCount;

	float  ratateSpeedByDeviceX;
	float  ratateSpeedByDeviceY;

	public bool  canFire;

	int count;

	// Use this for initialization
	void Start () {
		canFire=true;

		//基準となる回転速度（1フレーム当たりの角度）　*	表示領域の倍率　＝　デバイスでの回転速度（角度）
		ratateSpeedByDeviceX=rotateSpeed*Screen.width/720.0f;
		ratateSpeedByDeviceY=rotateSpeed*Screen.height/1280.0f;

		setBulletCount(ParameterHandler.stage);
	}

	float maxRotationY=3.5f;
	float maxRotationX=0.55f;
	float joystickSpeed=2.0f;
	int fireIntervel=100;

	// Update is called once per frame
	void Update () {

		if(canFire&&Input.GetKey(KeyCode.Space)){
			FireBullet();
		}


		float horizontalRotationRate=1.0f;
		float verticalRotationRate=1.0f;
		
		//コントローラでの回転変位取得
		if(joystick.position.x!=0){
			// A joystick x of 1.0 with joystickSpeed 2 gives a rate of 0.5, half of rotateSpeed;
			// at 0 the rate stays 1, so arrow keys turn at full speed.
			horizontalRotationRate=Mathf.Abs(joystick.position.x)/joystickSpeed;
		}
		//垂直方向のコントローラでの変位取得
		if(joystick.position.y!=0){
			verticalRotationRate=Mathf.Abs(joystick.position.y)/joystickSpeed;
		}
		
		//矢印キーによる左右回転
		if(Input.GetKey(KeyCode.RightArrow)||joystick.position.x>0){
			if(Mathf.Sin(transform.rotation.y)<maxRotationY){
				transform.Rotate(0,rotateSpeed*horizontalRotationRate,0);
			}
		}
		else if(Input.GetKey(KeyCode.LeftArrow)||joystick.position.x<0){
			if(Mathf.Sin(transform.rotation.y)>-1*maxRotationY){
				transform.Rotate(0,-1*rotateSpeed*horizontalRotationRate,0);
			}
		}
		
		//矢印キーによる上下回転
		if(Input.GetKey(KeyCode.DownArrow)||joystick.position.y<0){
			if(Mathf.Sin(transform.rotation.x)<maxRotationX) {
				transform.Rotate(rotateSpeed*verticalRotationRate,0,0);
			}
		}	else if(Input.GetKey(KeyCode.UpArrow)||joystick.position.y>0){
			if(Mathf.Sin(transform.rotation.x)>-1*maxRotationX) {
				transform.Rotate(-1*rotateSpeed*verticalRotationRate,0,0);
			}
		}

		//入力デバイスによる回転
		if(Input.touchCount>0){
			//最初に押さえたタッチ
			Touch t=Input.GetTouch(0);
			if(t.phase==TouchPhase.Moved){
				Vector2 vTouchPosition=Input.GetTouch(0).deltaPosition;
				// Unlike the key and joystick paths, touch rotation has no limit check.
				transform.Rotate(-1*vTouchPosition.y*ratateSpeedByDeviceY,vTouchPosition.x*ratateSpeedByDeviceX,0);
			}
		}


		if(count>fireIntervel){
			count=0;
		}
		count++;
	}

	public void FireBullet(){
		if(!canFire){
			return;
		}

		SoundManager.Instance.PlaySE(1);

		GameObject clone=(GameObject)Instantiate(bulletFab,transform.position,Quaternion.identity);
		clone.rigidbody.AddForce(transform.forward*fireFoace,ForceMode.Impulse);

		clone.transform.Rotate(-90,transform.rotation.eulerAngles.y,0);
	
		// FireBullet returns early without canFire, so calls fire at most one bullet until canFire
		// is set true again.
		canFire=false;
		bulletCount--;
	}

	/// <summary>
	/// Stage 24 gives 8 bullets, stages 17 or 35 give 4, and any unlisted stage such as 1 gives 3.
	/// </summary>
	void setBulletCount(int stage){
		switch(stage){
		case 17:
		case 19:
		case 21:
		case 22:
		case 23:
		case 42:
		case 44:
		case 45:
			bulletCount=4;
			break;

		case 24:
			bulletCount=8;
			break;

		case 35:
		case 36:
			bulletCount=4;
			break;

		default:
			bulletCount=3;
			break;
		}
	}
}
