/*
 * Builds the stage-select menu. Start clones the stage button into a three-column grid for one
 * page, then Update polls the button states each frame. Pressing an unlocked stage stores it in
 * ParameterHandler and loads the main scene. The page buttons move every grid button to the new
 * page and redraw it.
 */
using UnityEngine;
using System.Collections;

public class TopMenu : MonoBehaviour {
	private int MIN_PAGE = 1;
	public GameObject stageButton;
	public GameObject quitButton;
	public GameObject pageNextButton;
	public GameObject pagePrevButton;
	public Texture backgroundTexture;
	public Texture titleTexture;
	GameObject obj1;
	ArrayList buttonArray;
	int page = 1;
	bool isButtonDown;

	void Start () {
		buttonArray = new ArrayList();
		for (int i = 0; i < Const.STAGE_IN_PAGE; i++) {
			Debug.Log(stageButton.guiTexture.pixelInset.width);

			// Lays the buttons out in three columns with rows running downward in viewport units.
			// For example, i = 4 gives x 0.5 and y 0.55.
			float xoff = i % 3 * 0.2f + 0.3f;
			float yoff = (i / 3) * -0.15f + 0.7f;

			GameObject button = Instantiate(stageButton, new Vector3(xoff, yoff, -1), Quaternion.Euler(0, 0, 0)) as GameObject;
			button.GetComponent<StageButtonController>().index = i+1;
			button.GetComponent<StageButtonController>().page = page;
			buttonArray.Add(button);
		}
		SoundManager.Instance.PlayBGM(0);
		setPageButtonColor();
		
		// Ceiling division maps the stored stage to its page. With nine stages per page, stage 10
		// gives (10+8)/9 = 2, and stage 0 gives 0, which is skipped.
		int lastPage = (ParameterHandler.stage + Const.STAGE_IN_PAGE - 1) / Const.STAGE_IN_PAGE;
		if (lastPage > 0) {
			addPage(lastPage - page);
		}
	}

	void Update () {
		foreach (GameObject obj in buttonArray) {
			if (obj && obj.GetComponent<TextureButtonController>().isDown) {
				if (obj.GetComponent<StageButtonController>().stage <= PlayerPrefs.GetInt("maxStage") + 1 || ParameterHandler.isDebug) {
					ParameterHandler.stage = obj.GetComponent<StageButtonController>().stage;
					Application.LoadLevel("MainScene");
				}
			}
		}
		
		// isButtonDown makes a held page button turn only one page. It clears only on a frame
		// where none of the three buttons reads as down.
		if (quitButton.GetComponent<TextureButtonController>().isDown) {
			isButtonDown = true;
			Application.Quit();
		} else if (pageNextButton.GetComponent<TextureButtonController>().isDown) {
			if (!isButtonDown) {
				addPage(1);
			}
			isButtonDown = true;
		} else if (pagePrevButton.GetComponent<TextureButtonController>().isDown) {
			if (!isButtonDown) {
				addPage(-1);
			}
			isButtonDown = true;
		} else {
			isButtonDown = false;
		}
	}
	
	void addPage(int addNum){
		// Out-of-range moves are ignored, so page stays between MIN_PAGE and Const.MAX_PAGE.
		if (page + addNum < MIN_PAGE || page + addNum > Const.MAX_PAGE) {
			return;
		}
		page += addNum;
		foreach (GameObject obj in buttonArray) {
			ParameterHandler.stage = obj.GetComponent<StageButtonController>().page = page;
			obj.GetComponent<StageButtonController>().updateDisplay();
		}
		setPageButtonColor();
	}
	
	void setPageButtonColor() {
		Color noneShadow = new Color(0.5f, 0.5f, 0.5f, 1);
		Color shadow     = new Color(0.2f, 0.2f, 0.2f, 0.3f);
		pagePrevButton.guiTexture.color = page == MIN_PAGE ? shadow     : noneShadow;
		pageNextButton.guiTexture.color = page == Const.MAX_PAGE ? shadow : noneShadow;
	}

	void OnGUI () {
	}
	/// <summary>
	/// Steps across the area in whole tiles, so the last row and column can run past its edge. It
	/// then draws the title over the top 15% of the screen.
	/// </summary>
	void TileTexture (Texture texture, Rect tile, Rect areaToFill, ScaleMode scaleMode) {
		for (float y = areaToFill.y; y < (areaToFill.y + areaToFill.height); y += tile.height) {
			for (float x = areaToFill.x; x < (areaToFill.x + areaToFill.width); x += tile.width) {
				tile.x = x;
				tile.y = y;
				GUI.DrawTexture(tile, texture, scaleMode);
			}
		}
		GUI.DrawTexture(new Rect(0, 5, Screen.width, Screen.height*0.15f), titleTexture, scaleMode);

	}
}
