/*
 * Holds static values shared between scenes: level_name carries the chosen scene from level-select
 * buttons to loadingScript, and isLoggedIn records the social sign-in result.
 */
using UnityEngine;
using GooglePlayGames;
[System.Serializable]
public class GameVars : MonoBehaviour {
  [System.NonSerialized]
  public static bool isLoggedIn = false;
  [System.NonSerialized]
  public static int timesFailed = 0;
  [System.NonSerialized]
  public static bool closeBtnClicked = false;
  [System.NonSerialized]
  public static bool  removeAds = false;
  [System.NonSerialized]
  public static bool  unlockAllLevels = false;
  [System.NonSerialized]
  public static string level_name;
  public virtual void Main() {
  }
}
