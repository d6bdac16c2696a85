using UnityEngine;

public class TopBackgroudController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// pixelInset is a struct, so the changed copy is set back.
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.Set(0, 0, 100, 100);
		GetComponent<GUITexture>().pixelInset = inset;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
