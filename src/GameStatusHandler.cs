/*
 * Runs one stage as a per-frame state machine: a 60-frame intro, then play, a wait after each
 * shot, and a judgement that leads back to play, to completion or to failure. The result comes
 * from comparing the tray's target count with the targets recorded by three destroy zones, and
 * from the bullets left. On completion it keeps the best score and the highest cleared stage in
 * PlayerPrefs, plays a voice, sends Google Analytics events and saves a Complete record through
 * NCMB. GuiController shows the result textures and buttons.
 */
using UnityEngine;

public class GameStatusHandler : MonoBehaviour {
  //ステータス定数
  private const int STATUS_START     = 1; //ゲーム開始
  private const int STATUS_PLAYING   = 2; //玉が残っていて、コンプリート出来ていない状態
  private const int STATUS_WAIT      = 3; //玉を消費したが、位置確定待ちの状態
  private const int STATUS_JUDGE     = 4; //位置確定されて、判定が終了した状態
  private const int STATUS_COMPLETED = 5; //コンプリート状態
  private const int STATUS_FAILED    = 6; //玉が無くなった状態

  public static int clearTrayCount;

  public GameObject tray1;
  public GameObject targetDestroyCube;
  public GameObject targetDestroyCubeUpper;
  public GameObject targetDestroyTable;
  public GameObject stageCountText;
  public GameObject gun;

  int frameCount; //ステージ開始時カウント
  int currentStatus = STATUS_START; //現在のステータス(検証のため、intで実装してる)
  /// <summary>
  /// The last bullet count seen. Start copies the gun's count, and a difference during PLAYING
  /// marks a new shot.
  /// </summary>
  int bulletCount = -1;
  GUIText sategeCountGuiText;
  //ランキング関連
  static NCMB.NCMBCallback bt;

  void Start () {
    // Stage numbers above MAX_STAGE send the player back to the title scene.
    if(ParameterHandler.stage > Const.MAX_STAGE) {
      Application.LoadLevel("TitleScene");
    }

    bulletCount = gun.GetComponent<GunController>().bulletCount;
    stageCountText.GetComponent<GUIText>().text = "Stage" + ParameterHandler.stage;
    GetComponent<GuiController>().initializeBulletCount(bulletCount);
    SoundManager.Instance.PlaySE(4);
    SoundManager.Instance.StopBGM();
    SoundManager.Instance.PlayBGM(1);
  }

  void Update () {
    frameCount++;

    switch(currentStatus) {
    //初期化中
    case STATUS_START:
      //一定時間待ったらカウント消す
      if(frameCount > 60) {
        currentStatus = STATUS_PLAYING;
        Destroy(stageCountText);
      }
      break;

    //プレイ中
    case STATUS_PLAYING:
      // Firing is re-enabled on every PLAYING frame and switched off as soon as a shot is
      // detected.
      gun.GetComponent<GunController>().canFire = true;

      //ボール消費したら待つ
      if(gun.GetComponent<GunController>().bulletCount != bulletCount) {
        bulletCount = gun.GetComponent<GunController>().bulletCount;
        Debug.Log (bulletCount);

        //次砲撃不可
        gun.GetComponent<GunController>().canFire = false;
        currentStatus = STATUS_WAIT;
        frameCount = 0;
      }

      //プレイ中にクリアしたら
      int checkResult = checkComplete();
      if(checkResult == 1) {
        currentStatus = STATUS_COMPLETED;
        // The winning shot has already lowered the gun's count, so adding 1 gives the star score.
        // Starting with 3 bullets and clearing on the first shot leaves 2, which scores 3.
        GetComponent<GuiController>().showClearTexture(gun.GetComponent<GunController>().bulletCount + 1);
        GetComponent<GuiController>().showNextTexture();
        int score = saveScore();
        playCompleteVoice(score);
        sendCompleteLog(score);
      }
      break;

    //プレイヤーの砲撃があってしばらくした状態
    case STATUS_WAIT:
      // Waits 100 frames after a shot for the scene to settle, or 200 frames after the last
      // bullet, before judging.
      int currentWaitFrame = (gun.GetComponent<GunController>().bulletCount != 0) ? 100 : 200;
      if(frameCount > currentWaitFrame) {
        Debug.Log ("go to judge");
        currentStatus = STATUS_JUDGE;
      }
      break;
    //判定中
    case STATUS_JUDGE:
      int checkResultAtJudge = checkComplete();
      //クリアしたか判定
      if(checkResultAtJudge == 1) {
        currentStatus = STATUS_COMPLETED;
        GetComponent<GuiController>().showClearTexture(gun.GetComponent<GunController>().bulletCount + 1);
        GetComponent<GuiController>().showNextTexture();
        int score = saveScore();
        playCompleteVoice(score);
        sendCompleteLog(score);
      } else if(checkResultAtJudge == 2) {
        //クリア失敗判定
        currentStatus = STATUS_FAILED;
        SoundManager.Instance.PlaySE(5);
        GetComponent<GuiController>().showFailedTexture();
        GetComponent<GuiController>().showRetryTexture();
        GoogleAnalytics.Client.SendEventHit("game", "fail", ParameterHandler.stage.ToString(), 0);
      } else {
        // Neither cleared nor out of bullets, so play resumes for the next shot.
        currentStatus = STATUS_PLAYING;
      }
      break;

    //コンプリートの際は演出のため、ステータス変更なし
    case STATUS_COMPLETED:
      break;
    //GameOverも同様
    case STATUS_FAILED:
      break;
    }
  }

  //ステージクリア判定
  int checkComplete() {
    // Returns 1 when the destroyed targets reach the tray's target count, 2 when this handler's
    // recorded bullets are used up, and 0 otherwise. A clear takes precedence over failure.
    int trayCount = tray1.GetComponent<TrayController>().targetNum;
    int targetDestroyCount = 
      targetDestroyCube.GetComponent<TargetDestroyController>().destroyedTargetNum + 
        targetDestroyCubeUpper.GetComponent<TargetDestroyController>().destroyedTargetNum +
        targetDestroyTable.GetComponent<TargetDestroyController>().destroyedTargetNum;

    if(trayCount <= targetDestroyCount) {
      Debug.Log ("Complete this stage!");
      return 1;
    } else if(bulletCount <= 0) {
      Debug.Log ("Failed this stage...");
      return 2;
    }

    return 0;
  }

  //スコアを保存して返却する
  int saveScore() {
    //PlayerPrefsにスコア記載
    int stage = ParameterHandler.stage;
    // The key is "score" plus the stage number. GetInt gives 0 for an unsaved key, and a clear
    // always scores at least 1, so a first clear is always stored.
    int latestScore = PlayerPrefs.GetInt("score" + stage);
    int score = gun.GetComponent<GunController>().bulletCount + 1;

    if(score > latestScore) {
      PlayerPrefs.SetInt("score" + stage, score);
    }

    //最終攻略ステージの保存
    int maxStage = PlayerPrefs.GetInt("maxStage");
    Debug.Log ("stage" + maxStage);
    if(stage > maxStage) {
      PlayerPrefs.SetInt("maxStage", stage);
    }

    return score;
  }

  //星数によって、complete時のボイスを変える
  void playCompleteVoice(int score) {
    // Three or more stars play voice 1; fewer play voice 0.
    if(score >= 3) {
      SoundManager.Instance.PlayVoice(1); 
    } else {
      SoundManager.Instance.PlayVoice(0); 
    }
  }

  void sendCompleteLog(int score) {
    //ステージクリアスコアを保存
    GoogleAnalytics.Client.SendEventHit("game", "complete", ParameterHandler.stage.ToString(), score);
    // A score above 2 is reported as star3.
    if(score == 1) {
      GoogleAnalytics.Client.SendEventHit("game", "star1", ParameterHandler.stage.ToString(), 0);
    } else if(score == 2) {
      GoogleAnalytics.Client.SendEventHit("game", "star2", ParameterHandler.stage.ToString(), 0);
    } else if(score > 2) {
      GoogleAnalytics.Client.SendEventHit("game", "star3", ParameterHandler.stage.ToString(), 0);
    }

    //全ステージクリアの際は通知
    if(ParameterHandler.stage == Const.MAX_STAGE) {
      GoogleAnalytics.Client.SendEventHit("game", "complete_all", ParameterHandler.stage.ToString(), score);
    }

    //ランキング更新
    NCMB.NCMBObject obj = new NCMB.NCMBObject("Complete");
    obj.Add("stage", ParameterHandler.stage);
    obj.Add("score", score);
    obj.SaveAsync(
      (NCMB.NCMBException e) => {
        if (e != null) {
          //保存に失敗した場合の処理
          Debug.Log ("failed NCMB");
        } else {
          //保存に成功した場合の処理
          Debug.Log ("Ok NCMB");
        }
      }
    );
  }
}
