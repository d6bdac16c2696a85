/*
 * Destroys any object tagged "target" that enters this object's trigger or collides with it,
 * spawning a particle effect with a self-destroy timer, playing a sound and counting the hit.
 */
using UnityEngine;

public class TargetDestroyController : MonoBehaviour {
	public GameObject particelPrefab;

	/// <summary>
	/// Counts tagged targets only; other contacts leave it unchanged.
	/// </summary>
	public int destroyedTargetNum=0;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ( ) {
	}

	void OnTriggerEnter( Collider other ){
		Debug.Log(other.name);
		destroyAndParticle(other.gameObject);
	}

	void OnCollisionEnter( Collision collision ){
		destroyAndParticle(collision.gameObject);
	}


	void destroyAndParticle(GameObject target){
		//ターゲットであるなら
		if(target.tag=="target"){
			GameObject clone=(GameObject)Instantiate(particelPrefab,target.transform.position,Quaternion.identity);
			clone.AddComponent<DestroySelfTimer>();
			SoundManager.Instance.PlaySE(3);
			Destroy(target);
			destroyedTargetNum++;
		}
	}

}
