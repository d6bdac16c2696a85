/*
 * Turns a target into a particle burst when an object tagged bullet hits it. It spawns the prefab
 * at that object's position, attaches a DestroySelfTimer so the burst removes itself, destroys
 * this target and plays sound effect 3.
 */
using UnityEngine;

public class ChochinController : MonoBehaviour {
  public GameObject particelPrefab;


  void Start () {
  }

  void Update () {
  }

  //ボールが当たるとパーティクルを生成して消失
  void OnCollisionEnter(Collision collision) {
    //衝突点から球が当たった判定
    if (collision.gameObject.tag == "bullet") {
      //パーティクル生成
      GameObject obj = Instantiate(particelPrefab, collision.transform.position, Quaternion.identity) as GameObject;
      obj.AddComponent<DestroySelfTimer>();
      Destroy(this.gameObject);

      //SE鳴動
      SoundManager.Instance.PlaySE(3);
    }
    Debug.Log ("bullet collision chochin");
    Debug.Log (collision.gameObject.tag);
  }
}
