// Stand-in for the ad network's plug-in and its service: no ad is fetched; show gives a view id above 0
// and each change of a view's visibility is logged.
using UnityEngine;

public class IMobileSdkAdsUnityPlugin {
  public enum AdType { BIG_BANNER }
  public enum AdAlignPosition { CENTER }
  public enum AdValignPosition { BOTTOM }

  static int lastViewId;

  public static void registerInline (string publisherId, string mediaId, string spotId) {
    Debug.Log("ad: registered spot " + spotId);
  }

  public static void start (string spotId) {
    Debug.Log("ad: started spot " + spotId);
  }

  public static int show (string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition) {
    lastViewId++;
    Debug.Log("ad view " + lastViewId + " shown: " + adType + " " + alignPosition + " " + valignPosition);
    return lastViewId;
  }

  public static void setVisibility (int adViewId, bool visible) {
    Debug.Log("ad view " + adViewId + (visible ? " visible" : " hidden"));
  }
}
