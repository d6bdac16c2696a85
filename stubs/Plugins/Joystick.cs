// Stand-in for the on-screen joystick plug-in: sits on a GUITexture; a touch that begins on it moves
// position (each axis -1..1 from the texture's centre), back to zero when that touch ends.
using UnityEngine;

public class Joystick : MonoBehaviour {
  public Vector2 position;
  int fingerId = -1;

  void Update () {
    Rect rect = guiTexture.GetScreenRect();
    for (int i = 0; i < Input.touchCount; i++) {
      Touch touch = Input.GetTouch(i);
      if (touch.phase == TouchPhase.Began && rect.Contains(touch.position)) {
        fingerId = touch.fingerId;
      }
      if (touch.fingerId != fingerId) {
        continue;
      }
      if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
        fingerId = -1;
        position = Vector2.zero;
      } else {
        position = new Vector2(
          Mathf.Clamp((touch.position.x - rect.x) / rect.width * 2 - 1, -1, 1),
          Mathf.Clamp((touch.position.y - rect.y) / rect.height * 2 - 1, -1, 1));
      }
    }
  }
}
