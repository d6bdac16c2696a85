// Stand-in for the analytics plug-in and its service: nothing is sent; each hit is logged with its
// GoogleAnalyticsHitType and fields.
using UnityEngine;

public class GoogleAnalytics {
  public static GoogleAnalytics Client = new GoogleAnalytics();

  public static void StartTracking () {
    Debug.Log("analytics: tracking started");
  }

  public void SendEventHit (string category, string action, string label, int value) {
    Debug.Log("analytics " + GoogleAnalyticsHitType.EVENT + ": " + category + ", " + action + ", " + label + ", " + value);
  }
}
