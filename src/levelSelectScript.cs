/*
 * Draws a full-screen background and a grid of level buttons on a 1280x800 reference layout scaled
 * to the screen. Level 1 is always clickable. Each of levels 2 to 20 shows the locked texture
 * unless its PlayerPrefs key, which is the level's scene name, holds a nonzero value. Clicking an
 * unlocked level stores its scene name in GameVars.level_name and loads the loadingScreen scene,
 * which then loads that level. The back button loads MainMenu. Every button rectangle is given in
 * reference units, so the GUI matrix is scaled before the buttons are drawn and restored
 * afterwards.
 */
using System;
using UnityEngine;
[System.Serializable]
public class levelSelectScript : MonoBehaviour {
  public Texture2D screenImage;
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
  public Texture2D level16Btn;
  public Texture2D level17Btn;
  public Texture2D level18Btn;
  public Texture2D level19Btn;
  public Texture2D level20Btn;
  public Texture2D level21Btn;
  public Texture2D level22Btn;
  /// <summary>
  /// Drawn in place of any locked level; this one texture serves every locked slot.
  /// </summary>
  public Texture2D levelLockedBtn;
  public Texture2D backBtn;
  public Texture2D nextPageBtn;
  public GUIStyle gui;
  public float originalWidth = 1280;
  public float originalHeight = 800;
  private Vector3 scale;
  public void OnGUI() {
    // Drawn before the matrix is changed, so it fills the real screen rather than the 1280x800
    // reference area.
    GUI.DrawTexture(new Rect((0), (0), (Screen.width), (Screen.height)), screenImage);
    // The reference layout is 1280x800. For example, a 640x400 screen gives a scale of 0.5 on both
    // axes.
    scale.x = (Screen.width / originalWidth);
    scale.y = (Screen.height / originalHeight);
    // z is set to 1 so the scale matrix stays invertible, since the scale field starts as all
    // zeros.
    scale.z = 1;
    // Saved here and put back after the back button, so the scale covers only this method's
    // drawing.
    var matrixBackup = GUI.matrix;
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    // Level 1 has no lock check. Grid columns sit at x 180, 330, 480, 630, 780 and 930, 150 apart
    // for 138-wide buttons. Rows sit at y 110, 268, 426 and 584, 158 apart for 126-tall buttons.
    if (GUI.Button(new Rect((180), (110), (138), (126)),level1Btn, gui)) {
      // GameVars.level_name must be set before loadingScreen loads, because that scene reads it in
      // Start.
      GameVars.level_name = "Level 1";
      // The returned AsyncOperation is not kept; loadingScreen starts its own load of the chosen
      // level.
      Application.LoadLevelAsync("loadingScreen");
    }
    // GetInt returns 0 for a key never stored, so a level stays locked until a nonzero value is
    // saved under its scene name. The locked button's click result is thrown away, so clicking it
    // does nothing.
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
    // Level 7 wraps back to x 180 at y 268, giving six levels per row.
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
    if (PlayerPrefs.GetInt("Level 16") == 0) GUI.Button(new Rect((630), (426), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((630), (426), (138), (126)),level16Btn, gui)) {
        GameVars.level_name = "Level 16";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 17") == 0) GUI.Button(new Rect((780), (426), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((780), (426), (138), (126)),level17Btn, gui)) {
        GameVars.level_name = "Level 17";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 18") == 0) GUI.Button(new Rect((930), (426), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((930), (426), (138), (126)),level18Btn, gui)) {
        GameVars.level_name = "Level 18";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    // The last row holds only levels 19 and 20, at x 180 and 330.
    if (PlayerPrefs.GetInt("Level 19") == 0) GUI.Button(new Rect((180), (584), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((180), (584), (138), (126)),level19Btn, gui)) {
        GameVars.level_name = "Level 19";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    if (PlayerPrefs.GetInt("Level 20") == 0) GUI.Button(new Rect((330), (584), (138), (126)),levelLockedBtn, gui); else {
      if (GUI.Button(new Rect((330), (584), (138), (126)),level20Btn, gui)) {
        GameVars.level_name = "Level 20";
        Application.LoadLevelAsync("loadingScreen");
      }
    }
    // The back button shares the last row's y of 584 and takes its size from its texture.
    // LoadLevel loads MainMenu at once rather than in the background.
    if (GUI.Button(new Rect((800), (584), (backBtn.width), (backBtn.height)),backBtn, gui)) Application.LoadLevel("MainMenu");
    GUI.matrix = matrixBackup;
  }
  public virtual void Main() {
  }
}
