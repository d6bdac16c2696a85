// Stand-in for the iTween tweening plug-in: ValueTo eases a float from "from" to "to" over "time" seconds
// (Time.deltaTime), sending "onupdate" the value each frame and "oncomplete" at the end to the target GameObject.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
  public enum EaseType { easeOutQuart }

  Hashtable args;
  float elapsed;

  public static Hashtable Hash (params object[] pairs) {
    Hashtable hash = new Hashtable();
    for (int i = 0; i + 1 < pairs.Length; i += 2) {
      hash[pairs[i]] = pairs[i + 1];
    }
    return hash;
  }

  public static void ValueTo (GameObject target, Hashtable args) {
    target.AddComponent<iTween>().args = args;
  }

  void Update () {
    elapsed += Time.deltaTime;
    float t = Mathf.Clamp(elapsed / (float)args["time"], 0, 1);
    float from = (float)args["from"];
    float to = (float)args["to"];
    float eased = 1 - (1 - t) * (1 - t) * (1 - t) * (1 - t);
    gameObject.SendMessage((string)args["onupdate"], from + (to - from) * eased);
    if (t >= 1) {
      gameObject.SendMessage((string)args["oncomplete"]);
      Destroy(this);
    }
  }
}
