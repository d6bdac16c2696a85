/*
 * Shows one stage-select button with its stage number and three stars tinted from saved progress,
 * or a dimmed look when the stage is locked. The menu sets index and page, then calls
 * updateDisplay again after each page change.
 */
using UnityEngine;

public class StageButtonController : MonoBehaviour {
	public int stage;
	public GameObject guiText;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public int index;
	public int page;
	void Start () {
		updateDisplay();
	}
	void Update () {
	}
	public void updateDisplay() {
		// Index and page start at 1, so page 1 holds stages 1 to STAGE_IN_PAGE; with 9 per page,
		// index 2 on page 2 gives 11.
		stage = index + (page-1)*Const.STAGE_IN_PAGE;
		guiText.GetComponent<GUIText>().text = ""+stage;

		Color starYellow     = new Color(0.5f, 0.4f, 0.01f, 0.8f);
		Color starShadow     = new Color(0.2f, 0.2f, 0.2f, 1);
		Color starTransparent= new Color(0.2f, 0.2f, 0.2f, 0);
		
		Color buttonNormal = new Color(0.5f, 0.5f, 0.5f, 1);
		


		// Stages up to one past maxStage are open. With maxStage 4, stage 5 shows normally and
		// stage 6 is dimmed. A missing key reads as 0, so stage 1 stays open.
		if (PlayerPrefs.GetInt("maxStage") + 1 < stage) {
			star1.guiTexture.color = starTransparent;
			star2.guiTexture.color = starTransparent;
			star3.guiTexture.color = starTransparent;
			guiTexture.color = starShadow;
		} else {
			// A stage with no saved score reads 0 and shows three shadowed stars.
			int score = PlayerPrefs.GetInt("score" + stage);	
			star1.guiTexture.color = score >= 1 ? starYellow : starShadow;	
			star2.guiTexture.color = score >= 2 ? starYellow : starShadow;	
			star3.guiTexture.color = score >= 3 ? starYellow : starShadow;	
			guiTexture.color = buttonNormal;
		}
	}
}
