/*
 * Drives the stage's texture-based interface. It hides the banner at start and lays out one cork
 * icon per bullet. It turns presses of Fire and Pause into one action per press, and spawns the
 * clear, failed, next and retry textures when GameStatusHandler calls it. Next moves to the
 * following stage, or to the ending after the last stage; Retry reloads MainScene. The banner is
 * shown again on a clear or a failure.
 */
using UnityEngine;

public class GuiController : MonoBehaviour {
  public GunController gunController;
  public GameObject FireButton;
  public GameObject PauseButton;
  public GameObject clearTexture;
  public GameObject faliedTexture;
  public GameObject nextTexture;
  public GameObject retryTexture;
  public GameObject menuDialog;
  public GameObject cork;
  public GameObject particelPrefab;
  public bool isOpened;

  GameObject menuDialogInstance;
  GameObject nextButtonInstance;
  GameObject retryButtonInstance;
  private bool isFired = false;
  private bool isShownMenu = false;

 
  void Start () {
    AdManager.hideAd();    
    this.initializeBulletCount(this.gunController.bulletCount);
  }
	
  void OnGUI() {
    showGameGUI();
  }

  void Update () {
    if(FireButton.GetComponent<TextureButtonController>().isDown) {
      Debug.Log ("Fire");
      if(!isFired) {
        //FireBullet内でbulletCountを減らしているので、一回ずつしかボールが打てないようにしている。
        gunController.FireBullet();
        isFired = true;
      }
    } else {
      isFired = false;
    }

    //Menu Button
    if(PauseButton.GetComponent<TextureButtonController>().isDown) {
      //ダイアログを開いている際にクリックさせない。
      if(!isShownMenu) {
        // Spawns the menu prefab at the viewport centre once per press.
        menuDialogInstance = Instantiate(
          menuDialog,
          new Vector3(0.5f, 0.5f, 1f),
          Quaternion.identity
        ) as GameObject;

        //ダイアログが開いた際もナイスクリアが出来ないようにする。最初のクリック判定しかないようにしている
        isShownMenu = true;
      }
    } else {
      isShownMenu = false;
    }

    //Next Stage
    if(nextButtonInstance) {
      if(nextButtonInstance.GetComponent<TextButtonController>().isDown) {
        //全面クリアの際はEndingへ移動。
        if(ParameterHandler.stage == Const.MAX_STAGE) {
          Application.LoadLevel("EndingScene");
        } else {
          //次ステージ開始
          ParameterHandler.stage++;
          Application.LoadLevel("MainScene");
        }
      }
    }

    //Retry
    if(retryButtonInstance) {
      if(retryButtonInstance.GetComponent<TextButtonController>().isDown) {
        Application.LoadLevel("MainScene");
      }
    }
  }

  void showGameGUI() {
    Time.timeScale = 1;
  }

  public void initializeBulletCount(int count) {
    for(int i = 0; i < count; i++) {
      // Corks sit at viewport y 0.9, starting at x 0.1 and spaced 0.1 apart; the third cork gets x
      // 0.3 and number 3.
      GameObject currentCork = Instantiate(
        cork,
        new Vector3(0.1f + 0.1f * i, 0.9f, 0),
        Quaternion.identity
      ) as GameObject;
      currentCork.GetComponent<CorkController>().gunContoller = gunController;
      currentCork.GetComponent<CorkController>().number = i + 1;
    }
  }

  public void showClearTexture(int score) {
    //clear
    GameObject currentTexture = Instantiate(
      clearTexture,
      new Vector3(0.5f, 0.6f, 0),
      Quaternion.Euler (0, 0, 0)
    ) as GameObject;
    // The same score sets the stars on the clear texture.
    currentTexture.GetComponent<ClearTextureController>().setStar(score);
    //广告显示
    AdManager.showAd();

    //紙吹雪
    if(score >= 3) {
      //花火エフェクト生成
      Instantiate(
        particelPrefab,
        new Vector3(0, 20, 10),
        Quaternion.identity
      );

      // Three or more stars add three fireworks, at x -5, 0 and 5.
      Instantiate(
          particelPrefab,
          new Vector3(5, 20, 10),
          Quaternion.identity
        );

      Instantiate(
        particelPrefab,
        new Vector3(-5, 20, 10),
        Quaternion.identity
      );
    }
  }

  public void showFailedTexture() {
    //failed
    Instantiate(
      faliedTexture,
      new Vector3(0.5f, 0.6f, 0),
      Quaternion.Euler (0, 0, 0)
    );
    AdManager.showAd();
  }

  public void showNextTexture() {
    //clear
    nextButtonInstance = Instantiate(
      nextTexture,
      new Vector3(0.5f, 0.3f, 0),
      Quaternion.Euler (0, 0, 0)
    ) as GameObject;
  }

  /// <summary>
  /// Retry uses the same position as Next, because only one of the two is shown per stage.
  /// </summary>
  public void showRetryTexture() {
    //failed
    retryButtonInstance = Instantiate(
      retryTexture,
      new Vector3(0.5f, 0.3f, 0),
      Quaternion.Euler (0, 0, 0)
    ) as GameObject;
  }
}
