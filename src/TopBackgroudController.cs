using UnityEngine;

public class TopBackgroudController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// pixelInset is a struct, so Set here changes a copy and the texture keeps its inset.
		GetComponent<GUITexture>().pixelInset.Set(0, 0, 100, 100);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
