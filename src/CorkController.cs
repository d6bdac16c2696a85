/*
 * Dims this cork icon once, when the gun's bullet count drops below its number; cork 3 dims when
 * the count reaches 2.
 */
using UnityEngine;

//弾のカウントをするオブジェクトスクリプト。弾が一つ消費されるとremoveしていく。
public class CorkController : MonoBehaviour {

  public GunController gunContoller;
  public int number;
  bool isShown = true;


  void Start () {
  }
	
  void Update () {
    if(gunContoller != null && gunContoller.bulletCount < number && isShown) {
      guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.2f);
      isShown = false;
    }
  }
}
