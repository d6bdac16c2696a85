/*
 * Destroys its GameObject on the 101st Update after it is added.
 */
using UnityEngine;

public class DestroySelfTimer : MonoBehaviour {
  private int frameTimer; //フレーム制
  private int destroyFrame = 100; //一定時間で自身を消去


  void Update () {
    if(++frameTimer > destroyFrame) {
      Destroy(this.gameObject);
    }
  }
}
