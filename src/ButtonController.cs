/*
 * Draws two immediate-mode buttons on each GUI pass: bottom-right Shot! fires the linked gun, and
 * top-right Stop adds a MenuDialog component.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {
  public GunController gunController;
  public bool isOpened;


  void OnGUI() {
    showGameGUI();
  }

  void showGameGUI() {
    // Runs on every GUI pass, so timeScale is forced back to 1 each frame.
    Time.timeScale = 1;

    Rect rect = new Rect(Screen.width - 110, Screen.height - 110, 100, 100);
    if(GUI.Button(rect, "Shot!")) {
      gunController.FireBullet();
    }

    Rect rect2 = new Rect(Screen.width - 110, 10, 100, 100);
    if(GUI.Button(rect2, "Stop")) {
      Debug.Log ("Stop");
      this.gameObject.AddComponent<MenuDialog>();
    }
  }
}
