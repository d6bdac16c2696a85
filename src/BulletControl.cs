/*
 * Removes a fired bullet once it passes the z position of the BackBar object, or after more than
 * 200 frames. It plays sound effect 2 on its first collision.
 */
using UnityEngine;

public class BulletControl : MonoBehaviour {
  GameObject gunObject;
  GameObject backObject;
  GunController gunScript;
  int frameCount;
  bool isAudioPlayed;
  private int deleteFrame = 200;


  void Start () {
    backObject = GameObject.Find("BackBar");
  }
	
  void Update () {
    Vector3 currentPosition = transform.position;

    //一定位置以上で消失
    if(currentPosition.z > backObject.transform.position.z) {
      Destroy(gameObject);
    }

    //一定フレームが経過すると消失
    if(frameCount > deleteFrame) {
      Destroy(gameObject);
    }
    frameCount++;
  }

  void OnCollisionEnter(Collision collision) {
    // isAudioPlayed keeps every later collision silent.
    if(!isAudioPlayed) {
      SoundManager.Instance.PlaySE(2);
      isAudioPlayed = true;
    }
    Debug.Log ("bullet collision");
  }
}
