/*
 * Draws a second level page on an 800x1280 portrait reference layout. It shows a background, one
 * button for Level 23 and a back button that returns to levelSelect.
 */
using System;
using UnityEngine;
[System.Serializable]
public class levelSelectScript2 : MonoBehaviour {
  public Texture2D screenImage;
  public Texture2D level23Btn;
  public Texture2D levelLockedBtn;
  public Texture2D nextPageBtn;
  public Texture2D backPageBtn;
  public GUIStyle gui;
  public float originalWidth = 800;
  public float originalHeight = 1280;
  private Vector3 scale;
  public void OnGUI() {
    GUI.DrawTexture(new Rect((0), (0), (Screen.width), (Screen.height)), screenImage);
    scale.x = (Screen.width / originalWidth);
    scale.y = (Screen.height / originalHeight);
    scale.z = 1;
    var matrixBackup = GUI.matrix;
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    // This loads the level scene directly, skipping loadingScreen, so GameVars.level_name is not set.
    if (GUI.Button(new Rect((180), (110), (138), (126)),level23Btn, gui)) Application.LoadLevelAsync("Level 23");
    // The back button is drawn at half its texture size and centred on y 400, using integer
    // halving. A 200-tall texture gives a height of 100 and y = 400 - 50 = 350.
    if (GUI.Button(new Rect((60), (400 - (((backPageBtn.height / 2) / 2))), (((backPageBtn.width / 2))), (((backPageBtn.height / 2)))),backPageBtn, gui)) Application.LoadLevel("levelSelect");
    GUI.matrix = matrixBackup;
  }
  public virtual void Main() {
  }
}
