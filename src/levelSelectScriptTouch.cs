/*
 * Draws levels 1 to 15 as a button grid on a 1280x800 reference layout scaled to the screen, with
 * no background of its own. Each of levels 2 to 15 shows the locked texture unless its PlayerPrefs
 * key, the level's scene name, holds a nonzero value. Picking an unlocked level stores its scene
 * name in GameVars.level_name and loads loadingScreen. The back button does not change scene: it
 * hides this object and shows mainButtons, mirroring how MainMenuTouch's start button swaps
 * objects.
 */
using System;
using UnityEngine;
[System.Serializable]
public class levelSelectScriptTouch : MonoBehaviour {
  public Texture2D level1Btn;
  public Texture2D level2Btn;
  public Texture2D level3Btn;
  public Texture2D level4Btn;
  public Texture2D level5Btn;
  public Texture2D level6Btn;
  public Texture2D level7Btn;
  public Texture2D level8Btn;
  public Texture2D level9Btn;
  public Texture2D level10Btn;
  public Texture2D level11Btn;
  public Texture2D level12Btn;
  public Texture2D level13Btn;
  public Texture2D level14Btn;
  public Texture2D level15Btn;
  public Texture2D levelLockedBtn;
  public Texture2D backBtn;
  public Texture2D nextPageBtn;
  /// <summary>
  /// Shown again by the back button after this object hides itself, so it needs a reference set in
  /// the inspector.
  /// </summary>
  public Transform mainButtons;
  public GUIStyle gui;
  public float originalWidth = 1280;
  public float originalHeight = 800;
  private Vector3 scale;
  public void OnGUI() {
    // A 2560x1600 screen gives a scale of 2 on both axes, doubling every button.
    scale.x = (Screen.width / originalWidth);
    scale.y = (Screen.height / originalHeight);
    // z stays 1 so the scale matrix is invertible.
    scale.z = 1;
    // Restored after the back button, so the scale covers only this method's drawing.
    var matrixBackup = GUI.matrix;
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    // Level 1 is never locked. Columns are 150 apart starting at x 180, and rows are 158 apart
    // starting at y 110, which leaves gaps of 12 and 32 units between the 138x126 buttons.
    if (GUI.Button(new Rect((180), (110), (138), (126)),level1Btn, gui)) {
      // Set before loading loadingScreen, which reads GameVars.level_name when it starts.
      GameVars.level_name = "Level 1";
      Application.LoadLevelAsync("loadingScreen");
    }
    // A missing key reads as 0, so the level shows levelLockedBtn until a nonzero value is saved
    // under its scene name. That button's click is ignored.
    if (PlayerPrefs.GetInt("Level 2") == 0) GUI.Button(new Rect((330), (110), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((330), (110), (138), (126)),level2Btn, gui)) {
        GameVars.level_name = "Level 2";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 3") == 0) GUI.Button(new Rect((480), (110), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((480), (110), (138), (126)),level3Btn, gui)) {
        GameVars.level_name = "Level 3";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 4") == 0) GUI.Button(new Rect((630), (110), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((630), (110), (138), (126)),level4Btn, gui)) {
        GameVars.level_name = "Level 4";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 5") == 0) GUI.Button(new Rect((780), (110), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((780), (110), (138), (126)),level5Btn, gui)) {
        GameVars.level_name = "Level 5";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 6") == 0) GUI.Button(new Rect((930), (110), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((930), (110), (138), (126)),level6Btn, gui)) {
        GameVars.level_name = "Level 6";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    // Level 7 starts the second row at x 180, y 268.
    if (PlayerPrefs.GetInt("Level 7") == 0) GUI.Button(new Rect((180), (268), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((180), (268), (138), (126)),level7Btn, gui)) {
        GameVars.level_name = "Level 7";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 8") == 0) GUI.Button(new Rect((330), (268), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((330), (268), (138), (126)),level8Btn, gui)) {
        GameVars.level_name = "Level 8";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 9") == 0) GUI.Button(new Rect((480), (268), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((480), (268), (138), (126)),level9Btn, gui)) {
        GameVars.level_name = "Level 9";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 10") == 0) GUI.Button(new Rect((630), (268), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((630), (268), (138), (126)),level10Btn, gui)) {
        GameVars.level_name = "Level 10";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 11") == 0) GUI.Button(new Rect((780), (268), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((780), (268), (138), (126)),level11Btn, gui)) {
        GameVars.level_name = "Level 11";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 12") == 0) GUI.Button(new Rect((930), (268), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((930), (268), (138), (126)),level12Btn, gui)) {
        GameVars.level_name = "Level 12";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    // Levels 13 to 15 form a short third row at y 426.
    if (PlayerPrefs.GetInt("Level 13") == 0) GUI.Button(new Rect((180), (426), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((180), (426), (138), (126)),level13Btn, gui)) {
        GameVars.level_name = "Level 13";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 14") == 0) GUI.Button(new Rect((330), (426), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((330), (426), (138), (126)),level14Btn, gui)) {
        GameVars.level_name = "Level 14";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 15") == 0) GUI.Button(new Rect((480), (426), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((480), (426), (138), (126)),level15Btn, gui)) {
        GameVars.level_name = "Level 15";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    // Placed at x 800, y 584 below the grid and sized by the backBtn texture.
    if (GUI.Button(new Rect((800), (584), (backBtn.width), (backBtn.height)),backBtn, gui)) {
      // Deactivating this object stops its OnGUI on later frames, but the current call still
      // finishes and restores the matrix.
      this.gameObject.SetActive(false);
      mainButtons.gameObject.SetActive(true);
    }
    GUI.matrix = matrixBackup;
  }
  public virtual void Main() {
  }
}
