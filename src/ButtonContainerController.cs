/*
 * Collects a page's stage buttons from its child transforms at start, then fills them with
 * consecutive stage numbers and each stage's saved score.
 */
using UnityEngine;

public class ButtonContainerController : MonoBehaviour
{
	GameObject[] buttons = new GameObject[Const.STAGE_IN_PAGE];

	void Start ()
	{
		//ステージボタンを取ってくる
		int i = 0;
		foreach( Transform child in transform ){
			buttons[i] = child.gameObject;
			i++;
		}
	}

	void Update ()
	{
	}

	public void UpdateContainers(int stage) {
		foreach (GameObject button in buttons) {
			int count = PlayerPrefs.GetInt ("score" + stage);

			//ボタンを更新する
			button.GetComponent<TitleStageButtonControllre>().SetButtonData(stage, count);

			stage ++;
		}
	}
}
