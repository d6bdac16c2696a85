/*
 * Keeps a single AdManager alive across scenes. In Start it registers, starts and shows one
 * bottom-centred big banner through IMobileSdkAdsUnityPlugin. Other scripts then switch that
 * banner's visibility with the static hideAd and showAd methods.
 */
using UnityEngine;
public class AdManager : SingletonMonoBehaviour<AdManager> {
  private const string IMOBILE_BANNER_PID = "YOUR_PUBLISHER_ID";
  private const string IMOBILE_BANNER_MID = "YOUR_MEDIA_ID";
  private const string IMOBILE_BANNER_SID = "YOUR_SPOT_ID";
  /// <summary>
  /// Holds the view id that show returns. It stays 0 until Start has run, so hideAd and showAd do
  /// nothing before then.
  /// </summary>
  private static int adViewId;

	public void Awake () {
    // A duplicate destroys only this component, not its GameObject, and returns before
    // DontDestroyOnLoad is reached.
    if (this != Instance) {
      Destroy(this);
      Debug.Log("destroy");
      return;
    }
    DontDestroyOnLoad(this.gameObject);
	}
	
  private void Start () {
    IMobileSdkAdsUnityPlugin.registerInline(
      IMOBILE_BANNER_PID,
      IMOBILE_BANNER_MID,
      IMOBILE_BANNER_SID
    );

    IMobileSdkAdsUnityPlugin.start(IMOBILE_BANNER_SID);

    adViewId = IMobileSdkAdsUnityPlugin.show(
      IMOBILE_BANNER_SID,
      IMobileSdkAdsUnityPlugin.AdType.BIG_BANNER,
      IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER,
      IMobileSdkAdsUnityPlugin.AdValignPosition.BOTTOM //←表示位置(上下)を指定
    );
  }

  public static void hideAd () {
    if (adViewId > 0) {
      IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
    }
  }

  public static void showAd () {
    if (adViewId > 0) {
      IMobileSdkAdsUnityPlugin.setVisibility(adViewId, true);
    }
  }
}
