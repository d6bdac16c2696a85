using UnityEngine;

/// <summary>
/// Holds cross-scene settings in statics; the component itself is kept across scene loads.
/// </summary>
public class ParameterHandler : MonoBehaviour {
	public static int stage=1;
	public static bool isDebug=false;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
}
