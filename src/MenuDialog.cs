/*
 * Shows an ad when the menu appears, then each frame polls four buttons' isDown flags to close the
 * menu, quit, or load the title or main scene.
 */
using UnityEngine;

public class MenuDialog : MonoBehaviour {

	public GameObject closeButton;
	public GameObject topButton;
	public GameObject quitButton;
	public GameObject retryButton;

	// Use this for initialization
	void Start () {
		AdManager.showAd();
	}
	
	// Update is called once per frame
	void Update () {
		// Checks run in order, so only the first pressed button acts in a frame; only closing
		// hides the ad.
		if(closeButton.GetComponent<TextureButtonController>().isDown){
			AdManager.hideAd();
			Destroy(this.gameObject);
		}else if(quitButton.GetComponent<TextButtonController>().isDown){
			Application.Quit();
		}else if(topButton.GetComponent<TextButtonController>().isDown){
			Application.LoadLevel("TitleScene");
		}else if(retryButton.GetComponent<TextButtonController>().isDown){
			Application.LoadLevel("MainScene");
		}
	}
}
