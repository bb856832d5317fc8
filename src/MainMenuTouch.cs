/*
 * Shows the main menu only after the player has accepted the policy, a choice kept in the
 * PlayerPrefs key acceptPolicy. Start checks that key when the scene loads, and acceptPolicy sets
 * it. Both then hide textHolder, turn on the buttons, initialize the ad SDKs and activate the Play
 * Games platform. OnGUI scales a 1280x800 layout to the screen. Its start button swaps this object
 * for levelButtons, and its leaderboard button signs in first when GameVars.isLoggedIn is false.
 * The sign-in callbacks store the outcome in GameVars.isLoggedIn and in the socialSignIn key.
 */
using UnityEngine;
[System.Serializable]
public class MainMenuTouch : MonoBehaviour {
  public Texture2D startGameBtn;
  public Texture2D rateGameBtn;
  public Texture2D signInBtn;
  public Texture2D leaderBoardBtn;
  public Transform levelButtons;
  public GUIStyle gui;
  public GameObject textHolder;
  private bool  showInterface = false;
  public float originalWidth = 1280;
  public float originalHeight = 800;
  private Vector3 scale;
  public bool isReady;
  public void Start() {
    if (PlayerPrefs.GetInt("acceptPolicy") == 1) {
      textHolder.SetActive(false);
      showInterface = true;
      UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
      ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
      GooglePlayGames.PlayGamesPlatform.Activate();
    }
  }
  public void acceptPolicy() {
    PlayerPrefs.SetInt("acceptPolicy",1);
    textHolder.SetActive(false);
    showInterface = true;
    UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
    GooglePlayGames.PlayGamesPlatform.Activate();
    // GetInt gives 0 for a key never set, so the first accept tries to sign in. OnAutoFirstTime
    // stores 1 on failure, which stops this call from trying again on a later accept.
    if (PlayerPrefs.GetInt("socialSignIn") == 0) Social.localUser.Authenticate(OnAutoFirstTime);
  }
  public void leanMorePolicy() {
    Application.OpenURL("http://www.studio-games.example/privacy-policy.html");
  }
  public void OnGUI() {
    scale.x = (Screen.width / originalWidth);
    scale.y = (Screen.height / originalHeight);
    scale.z = 1;
    var matrixBackup = GUI.matrix;
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    if (showInterface) {
      // x is 640 minus the texture width minus 20, so the button ends 20 units left of the centre
      // line; a 300-wide texture gives x = 320.
      if (GUI.Button(new Rect((((640 - startGameBtn.width) - 20)), (635), (startGameBtn.width), (startGameBtn.height)),startGameBtn, gui)) {
        this.gameObject.SetActive(false);
        levelButtons.gameObject.SetActive(true);
      }
      // Starts 20 units right of the 640 centre line, mirroring the start button.
      if (GUI.Button(new Rect((660), (635), (rateGameBtn.width), (rateGameBtn.height)),rateGameBtn, gui)) {
        Application.OpenURL((("market://details?id=") + ("com.zalmeren.loaderconstructionparking")));
      }
      if (GUI.Button(new Rect((10), (10), (leaderBoardBtn.width), (leaderBoardBtn.height)),leaderBoardBtn, gui)) {
        if (!GameVars.isLoggedIn) Social.localUser.Authenticate(OnAuthCB); else Social.ShowLeaderboardUI();
      }
    }
    GUI.matrix = matrixBackup;
  }
  public void OnAuthCB(bool result) {
    if (result) {
      GameVars.isLoggedIn = true;
      PlayerPrefs.SetInt("socialSignIn",0);
    } else {
      GameVars.isLoggedIn = false;
      PlayerPrefs.SetInt("socialSignIn",1);
    }
  }
  public void OnAutoFirstTime(bool result) {
    if (result) {
      GameVars.isLoggedIn = true;
      PlayerPrefs.SetInt("socialSignIn",0);
    } else {
      PlayerPrefs.SetInt("socialSignIn",1);
    }
  }
  public virtual void Main() {
  }
}
