using UnityEngine;

/// <summary>
/// The clear texture's stars: as many as the score are lit, the rest dimmed.
/// </summary>
public class ClearTextureController : MonoBehaviour {
  public GameObject[] stars;

  public void setStar (int score) {
    for (int i = 0; i < stars.Length; i++) {
      stars[i].guiTexture.color = (i < score) ? Color.white : new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }
  }
}
