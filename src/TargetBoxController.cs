using UnityEngine;

/// <summary>
/// Empty component, perhaps only used to tag the object it sits on.
/// </summary>
public class TargetBoxController : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
