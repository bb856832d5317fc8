/*
 * Draws the level's end overlay in OnGUI, laid out on a 1280 by 800 reference screen and scaled to
 * the real one. When parked is set, it marks the next level's name in PlayerPrefs and shows the
 * complete image with a button that loads the loading screen at normal time scale. Otherwise,
 * after a hit, it shows the failed image with a retry button that reloads the current level. When
 * both flags are set, parked takes precedence.
 */
using System;
using UnityEngine;
[System.Serializable]
public class ingameGUI : MonoBehaviour {
  public Parkingspace parkingspace;
  public Texture2D levelCompleteImage;
  public Texture2D nextLevelBtn;
  public Texture2D levelFailedImage;
  public Texture2D retryBtn;
  public GUIStyle gui;
  public float originalWidth = 1280;
  public float originalHeight = 800;
  private Vector3 scale;
  // Parkingspace sets parked and hitSomething sets hittedSomething.
  [System.NonSerialized]
  public bool parked = false;
  [System.NonSerialized]
  public bool hittedSomething = false;
  public void OnGUI() {
    // At 1280 by 800 the scale is 1; a 640 by 400 screen gives 0.5, so the images centred at x 640
    // draw at x 320.
    scale.x = (Screen.width / originalWidth);
    scale.y = (Screen.height / originalHeight);
    scale.z = 1;
    var matrixBackup = GUI.matrix;
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    if (parked) {
      // The next level's key is its name, the key the level grids read.
      PlayerPrefs.SetInt(parkingspace.nextLevelName, 1);
      GUI.DrawTexture(new Rect((640 - (levelCompleteImage.width / 2)), (100), (levelCompleteImage.width), (levelCompleteImage.height)), levelCompleteImage);
      if (GUI.Button(new Rect((640 - (nextLevelBtn.width / 2)), (500), (nextLevelBtn.width), (nextLevelBtn.height)),nextLevelBtn, gui)) {
        GameVars.level_name = parkingspace.nextLevelName;
        Time.timeScale = 1;
        Application.LoadLevelAsync("loadingScreen");
      }
    } else if (hittedSomething) {
      GUI.DrawTexture(new Rect((640 - (levelFailedImage.width / 2)), (100), (levelFailedImage.width), (levelFailedImage.height)), levelFailedImage);
      if (GUI.Button(new Rect((640 - (retryBtn.width / 2)), (500), (retryBtn.width), (retryBtn.height)),retryBtn, gui)) {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
      }
    }
    GUI.matrix = matrixBackup;
  }
}
