/*
 * Drives the title screen's paged stage picker. Three button containers rest in left, centre and
 * right slots holding the previous, current and next page. An arrow press changes page at once and
 * slides all three by one slot with iTween, whose OnUpdateValue and OnCompleteMove callbacks move
 * them and then snap them back, refilled for the new page. isMoving blocks a second slide until
 * that snap, and a stage click stores the stage number and loads the main scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleController : MonoBehaviour {
	public GameObject[] Containers;			//ステージ表示中間テーブル

	public GameObject PrevButton;			//[←]ボタン
	public GameObject NextButton;			//[→]ボタン
	public GameObject LoadingPanel;			//ロード中のパネル

	private int page = 1;					//現在のページ数
	private Vector3 leftPos;				//テーブル[前のページ]の位置
	private Vector3 centerPos;				//テーブル[現在のページ]の位置
	private Vector3 rightPos;				//テーブル[次のページ]の位置
	private float moveDist;					//テーブル移動距離量
	private float duration = 0.5f;			//スライドアニメーションにかかる時間
	private bool isMoving;					//現在動作中か否か
	private float pastTime;					//経過時間算出用
	private bool isBGMStart;				//BGM開始フラグ

	//最大ページ数（最終ステージ数÷9ボタン数）
	static int MAX_PAGE = (int)Mathf.Ceil ((float)Const.MAX_STAGE / Const.STAGE_IN_PAGE);

	// Use this for initialization
	void Start () {
		//アナリティクス APIの準備が必要があるとのことので、startTrackingをコードから呼び出します。
		GoogleAnalytics.StartTracking ();

        //移動先座標
        leftPos = new Vector3 (Containers[0].transform.position.x, Containers[0].transform.position.y, Containers[0].transform.position.z);
		centerPos = new Vector3 (Containers[1].transform.position.x, Containers[1].transform.position.y, Containers[1].transform.position.z);
		rightPos = new Vector3 (Containers[2].transform.position.x, Containers[2].transform.position.y, Containers[2].transform.position.z);
		// One slot width; MoveNext tweens the offset to its negative and MovePrev to it, so a full
		// slide brings the next or previous container into the centre slot.
		moveDist = rightPos.x - centerPos.x;

		//保存されているステージ数からボタンの数を計算
		page = PlayerPrefs.GetInt ("maxStage") / Const.STAGE_IN_PAGE + 1;
		// Lands on the page holding the stage after the highest saved one, capped at MAX_PAGE: at
		// 9 per page, maxStage 8 gives page 1 and maxStage 9 gives page 2; with no saved key
		// GetInt returns 0, so page 1.
		if (page > MAX_PAGE)
			page = MAX_PAGE;

		//ページが1なら[前のページ]は先頭ページ
		int prevPage = (page == 1) ? 1 : page - 1;
		// On the first or last page the side container repeats the current page, and
		// invalidateButton disables the arrow that would slide it in.
		int nextPage = (page == MAX_PAGE) ? MAX_PAGE : page + 1;

		//初期化用ステージ番号は数値として最小の1に指定
		Containers[0].GetComponent<ButtonContainerController> ().UpdateContainers(Const.STAGE_IN_PAGE*(prevPage-1)+1);
		// Each container starts at its page's first stage, STAGE_IN_PAGE*(p-1)+1; page 2 at 9 per
		// page starts at stage 10.
		Containers[1].GetComponent<ButtonContainerController> ().UpdateContainers(Const.STAGE_IN_PAGE*(page-1)+1);
		Containers[2].GetComponent<ButtonContainerController> ().UpdateContainers(Const.STAGE_IN_PAGE*(nextPage-1)+1);

		//[←][→]初期設定
		invalidateButton();

		//ロードパネルは見えなくする
		LoadingPanel.SetActive(false);

		Debug.Log ("page:" + MAX_PAGE + "," + page);
	}

	// Update is called once per frame
	void Update () {
		//経過時間計測
		pastTime += Time.deltaTime;

		//BGM再生
		if (pastTime > 1.0f && !isBGMStart) {
			// Starts once, about a second after the scene opens; isBGMStart stops repeats.
			SoundManager.Instance.PlayBGM (0);
			isBGMStart = true;
		}
	}

	//==========スライドアニメーションキック==========
	//==========次のページへ==========
	public void MoveNext(){
		if (isMoving)
			return;

		isMoving = true;
		// page moves before the tween, so invalidateButton and the later OnCompleteMove both use
		// the new page.
		page++;

		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", moveDist*-1f, 
			"time", duration, "onupdate", "OnUpdateValue", 
			"oncomplete", "OnCompleteMove", "easetype", iTween.EaseType.easeOutQuart));

		//[←][→]更新
		invalidateButton();
	}

	//==========前のページへ==========
	public void MovePrev(){
		if (isMoving)
			return;

		isMoving = true;
		page--;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", moveDist, 
		                                       "time", duration, "onupdate", "OnUpdateValue", 
		                                       "oncomplete", "OnCompleteMove", "easetype", iTween.EaseType.easeOutQuart));
		
		//[←][→]更新
		invalidateButton();
	}

	//[←][→]処理
	private void invalidateButton() {
		//[←]キーの処理
		PrevButton.GetComponent<Button>().interactable = page > 1;

		//[→]キーの処理
		NextButton.GetComponent<Button>().interactable = page < MAX_PAGE;
	}

	//アニメーション更新中に呼ばれる処理
	void OnUpdateValue(float dx) {
		// dx is added to each rest slot, not to the current position, so every frame sets absolute
		// positions.
		Containers[0].transform.position = new Vector3 (leftPos.x + dx, leftPos.y, leftPos.z);
		Containers[1].transform.position = new Vector3 (centerPos.x + dx, centerPos.y, centerPos.z);
		Containers[2].transform.position = new Vector3 (rightPos.x + dx, rightPos.y, rightPos.z);
	}

	//ページステージ数分移動済んだ後に呼ばれる
	void OnCompleteMove(){
		//テーブル位置初期化
		Containers[0].transform.position = leftPos;
		Containers[1].transform.position = centerPos;
		Containers[2].transform.position = rightPos;

		//ステージボタンを更新する
		Containers[0].GetComponent<ButtonContainerController> ().UpdateContainers((page - 2)* Const.STAGE_IN_PAGE + 1);
		// After the snap, the centre container gets the page the incoming container showed and the
		// sides get its neighbours.
		Containers[1].GetComponent<ButtonContainerController> ().UpdateContainers((page - 1)* Const.STAGE_IN_PAGE + 1);
		Containers[2].GetComponent<ButtonContainerController> ().UpdateContainers(page* Const.STAGE_IN_PAGE + 1);

		//動作中解除
		isMoving = false;
	}


	//ステージボタンクリック時の処理
	public void OnStageButtonClick(int index) {
		//ロードパネルテキスト更新
		LoadingPanel.SetActive(true);

		//クリックしたステージ
		int stage = (page - 1) * Const.STAGE_IN_PAGE + index;
		// index counts from 1, matching the +1 page starts; index 3 on page 2 at 9 per page gives
		// stage 12.
		Debug.Log ("Click stage:" + stage);

		//パラメータに格納 シーン移動
		ParameterHandler.stage = stage;
		Application.LoadLevel ("MainScene");
	}
}
