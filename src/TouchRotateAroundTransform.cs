using UnityEngine;

// This behaviour allows the user to rotate the camera around 
// a pivot point with a one-finger gesture on touch devices.

[RequireComponent(typeof(Camera))]
[System.Serializable]
public class TouchRotateAroundTransform : MonoBehaviour {
	
	// The Y position limits of the camera.
	public float minY;
	public float maxY;
	
	// The pivot object to orbit around.
	public Transform pivotObject;
	
	// Camera turn direction sensitivity.
	public Vector2 sensitivity;
	
	/// <summary>
	/// This is set for each touch before guiHit runs, so guiHit tests the touch being processed.
	/// </summary>
	public Vector2 touchPosition;
	public GUITexture gasPedal;
	public GUITexture brakePedal;
	public GUITexture transmissionControl;
	
	public TouchSteering steeringWheel;
	
	
	private Transform myTransform;
	
	public TouchRotateAroundTransform(){
		minY = 2.8f;
		maxY = 5.29f;
		sensitivity = new Vector2(0.6f, 0.3f);
	}

	public void Start() {
		myTransform = transform;
	}

	public void Update() {
		
		if (Input.touchCount > 0) {
    
				//check if it's a swipe
     			foreach(Touch touch in Input.touches) {
     			
     				touchPosition = touch.position;
     				
		        	// Moves over a pedal, the gear control or a steering wheel hit do not orbit
		        	// the camera.
		        	if (touch.phase == TouchPhase.Moved && guiHit() == false){
		        		Vector2 deltaPosition = FixedTouchDelta(touch);
		        		Quaternion prevRotation = myTransform.rotation;
		        		Vector3 prevPosition = myTransform.position;
		        		// The camera yaws around world up first, then pitches around its own right
		        		// axis after the yaw.
		        		myTransform.RotateAround(pivotObject.position, Vector3.up, deltaPosition.x * sensitivity.x);
		        		myTransform.RotateAround(pivotObject.position, myTransform.right, -deltaPosition.y * sensitivity.y);
		        		
		        		// If the height leaves minY to maxY, the whole move is undone rather than
		        		// clamped.
		        		if(myTransform.position.y < minY || myTransform.position.y > maxY){
		        			
		        			myTransform.position = prevPosition;
		        			myTransform.rotation = prevRotation;
		        			
		        		}
		   			}
  				}
  			}
  			
  			
		// This runs every frame, even without touches, so the camera always faces the pivot.
		myTransform.LookAt(pivotObject.position);
		
	}

	// Deals with the bug that the first touch on iPhone 3G devices is always
	// wrongly reported.
	public Vector2 FixedTouchDelta(Touch aTouch) {
		// The delta is rescaled to this frame's length, so a 0.02 s frame with a 0.04 s touch
		// delta halves it. A ratio of zero, NaN or infinity falls back to 1.
		float scale = Time.deltaTime / aTouch.deltaTime;
		if(scale == 0 || float.IsNaN(scale) || float.IsInfinity(scale))
			scale = 1.0f;	
		
		return aTouch.deltaPosition * scale;
	}
	
	public bool guiHit() {
		if((gasPedal.HitTest(touchPosition) || brakePedal.HitTest(touchPosition) || transmissionControl.HitTest(touchPosition) || steeringWheel.checkTouch(touchPosition))){
			return true;
		}
		else
			return false;
	}
}
