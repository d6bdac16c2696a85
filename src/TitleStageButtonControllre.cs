/*
 * Sets up one stage button: hides it past the last stage, enables it only up to one beyond the
 * highest cleared stage, labels it and shades three stars by score.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleStageButtonControllre : MonoBehaviour {
	public GameObject text;
	public GameObject[] stars;
	
	int stage;

	void Start () {
    }

	//ボタンを指定したデータに更新する
	public void SetButtonData(int stageNumber, int score) {
		stage = stageNumber;

		//最終ステージを上回ったら
		if (stageNumber > Const.MAX_STAGE) {
			//そのボタンを消す
			gameObject.SetActive(false);
		//最終ステージ以下なら
		} else {
			//最後にクリアしたステージの次のステージまでのボタンだけ
			//ボタンを押せるようにする
			if (stageNumber <= PlayerPrefs.GetInt ("maxStage") + 1) {
				GetComponent<Button>().interactable = true;
			} else {
				GetComponent<Button>().interactable = false;
			}
			//ボタンを表示する
			gameObject.SetActive(true);
			//ボタンのテキストを指定したステージ数に更新する
			text.GetComponent<Text>().text = stageNumber.ToString();
			//スコアに応じてスターを色付け
			for (int i = 0; i < 3; i++) {
				// score is the count of lit stars: score 2 whitens stars 0 and 1 and greys star 2;
				// 3 or more lights all three.
				if (score > i) {
					stars[i].GetComponent<Image>().color = Color.white;
				} else {
					stars[i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				}
			}
		}
	}
}
