/*
 * Returns to TitleScene once the assigned top button's TextButtonController reports isDown.
 */
using UnityEngine;

public class EndingController : MonoBehaviour {
  public GameObject topButton;


  void Start () {
  }
	

  void Update () {
    if (topButton.GetComponent<TextButtonController>().isDown) {
      Application.LoadLevel("TitleScene");
    }
  }
}
