/*
 * Draws an on-screen wheel texture with OnGUI and turns it by touch. Update converts touch
 * positions to GUI coordinates, with y measured from the top. When a touch begins inside
 * touchRect, it records the finger's angle about the wheel centre. While that touch moves, it
 * computes angle and a clamped turn fraction, turnAngle, and ending the tracked finger resets
 * both. OnGUI rotates the texture by turnAngle*360 degrees and prints the state as labels.
 */
using UnityEngine;

// Simple GUI steering wheel class
[System.Serializable]
public class steeringwheel : MonoBehaviour {
	
	public Texture2D texture;
	public float angle;
	public float speed;
	public Vector2 size;
	public Vector2 pos;
	public Vector2 pivot;
	public Vector2 v2T2;
	public Vector2 v2T;
	public Rect rect;
	public Rect touchRect;

	public float initialMouseAngle;
	public float turnAngle;
	public bool isRotating;
	public int fingerId;

	
	public steeringwheel() {
		speed = 0.2f;
		size = new Vector2(300, 300);
	}
	public void Start() 
	{
		pos = new Vector2(160, 550);
		rect = new Rect( pos.x - size.x*0.5f , pos.y - size.y*0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width*0.5f , rect.yMin + rect.height*0.5f);
		
		// The touch area starts at the wheel's left edge and one wheel size above its top, and is
		// twice the wheel's width and height.
		touchRect = new Rect(rect.xMin, rect.y - size.y, size.x*2, size.y*2);
	}
	
	public void Update() 
	{
		foreach(Touch touch in Input.touches) {
			Vector2 truePos = new Vector2(touch.position.x, touch.position.y);
			truePos.y = Screen.height-truePos.y;
			
			if(touch.phase == TouchPhase.Began && touchRect.Contains(truePos)) {
				v2T = truePos - pivot;
				// Subtracting the current angle lets a new grab continue from the wheel's present
				// rotation.
				initialMouseAngle = Mathf.Atan2(v2T.y, v2T.x) - angle*Mathf.Deg2Rad; 
				isRotating = true;
				fingerId = touch.fingerId;
			}
			else if(touch.phase == TouchPhase.Moved && touchRect.Contains(truePos) && isRotating) {
				v2T2 = truePos - pivot;
				angle = (Mathf.Atan2(v2T2.y , v2T2.x) - initialMouseAngle)*Mathf.Rad2Deg; 
				// Degrees become a turn fraction as angle*8/180, so 11.25 degrees gives 0.5.
				// Angles beyond ±180 wrap by 360, because 2880 is 360*8.
				turnAngle = angle < -180 ? angle*8 + 2880 : angle <= 180 ? angle*8 : angle*8 - 2880;
				turnAngle = turnAngle/180;
			}
			
			else if((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == fingerId){
				angle = 0;
				turnAngle = 0;
				isRotating = false;
			}
		} 
	
	turnAngle = Mathf.Clamp(turnAngle, -0.99f, 0.99f);
	}
	
	public void OnGUI() {
		GUI.Label(new Rect(400, 30, 100, 30), isRotating.ToString());
		GUI.Label(new Rect(600, 30, 100, 30), turnAngle.ToString());
		GUI.Label(new Rect(800, 30, 100, 30), angle.ToString());
		//Save the current matrix
		Matrix4x4 matrixBackup = GUI.matrix;
 		
  		GUIUtility.RotateAroundPivot(turnAngle*360, pivot);
 		
  		//Draw wheel texture 
  		GUI.DrawTexture(rect, texture);
 		// Restoring the matrix keeps the rotation from affecting later GUI drawing.
 		GUI.matrix=matrixBackup;
	}
}
