using UnityEngine;

public class TopBackgroudController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// pixelInset is a struct, so it is set as a whole.
		GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
