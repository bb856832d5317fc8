/*
 * Starts loading the scene named in GameVars.level_name when this scene starts. On each GUI pass
 * it draws a progress bar whose width follows the load's progress across an 800-unit reference
 * width.
 */
using System;
using UnityEngine;
[System.Serializable]
public class loadingScript : MonoBehaviour {
  public float originalWidth = 800;
  public float originalHeight = 1280;
  private Vector3 scale;
  public Texture2D progressBar;
  private AsyncOperation async;
  private float  progress;
  public void Start() {
    // GameVars.level_name must already hold a scene name set by a level-select button.
    async = Application.LoadLevelAsync(GameVars.level_name);
  }
  public void OnGUI() {
    scale.x = (Screen.width / originalWidth);
    scale.y = (Screen.height / originalHeight);
    scale.z = 1;
    var matrixBackup = GUI.matrix;
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    // Drawing is skipped until Start has stored the operation. A progress of 0.5 gives a bar 0.5 ×
    // 800 = 400 units wide at y 1230.
    if (async != null) {
      progress = async.progress;
      GUI.DrawTexture(new Rect((0), (1230), ((originalWidth) * Mathf.Clamp01(progress)), (50)),progressBar);
    }
  }
  public virtual void Main() {
  }
}
