/*
 * Turns a touched steering wheel object around its Z axis by tracking the angle of the raycast hit
 * point around the object's centre, and exposes the turn as normalizedTurn, from -1 to 1. Start
 * schedules RotateWheelIfTouched about 30 times a second. Each call asks isGameObjectTouched for a
 * touch whose ray hits an object with this one's name, adds up angle changes while one does, and
 * otherwise lets the turn decay to zero. TouchInfos carries that raycast result.
 */
using UnityEngine;
using System;


[Serializable]
public class TouchInfos {
	public bool isTouched;
	public RaycastHit hitInfo;
	public Touch touchInfo;
	
	public TouchInfos(bool b, RaycastHit h, Touch t){
		isTouched = b;
		hitInfo = h;
		touchInfo = t;
	}
	public TouchInfos(bool b){
		isTouched = b;
	}
}

// This script rotates the car steering wheel when it is touched
// It can be used on the GUI, so camera must be assigned.


[Serializable]
public class TouchSteering : MonoBehaviour {

	public Camera camToUse;			//the view camera
	private float firstAngle = 0;
	private float previousAngle = 0;
	private float angleSum = 0;
	public float normalizedTurn = 0;
	
	public int MAX_ROTATION = 360;	//rotation (degrees) of controller
	
	private float SPRING = 0.9f;

	private Transform myTransform;
	private float ONE_UPON_MAX_ROTATION;
	
	public TouchSteering()
	{
		// Start computes it again from the Inspector's MAX_ROTATION.
		ONE_UPON_MAX_ROTATION = 1f/MAX_ROTATION;
	}
	
	public void Start() 
	{
		myTransform  = transform;
		ONE_UPON_MAX_ROTATION = 1f/MAX_ROTATION;
		InvokeRepeating("RotateWheelIfTouched",0.1f,0.033333335f);
	}

 	public void RotateWheelIfTouched () {

 		RaycastHit hitInfo = new RaycastHit();
		
		
		TouchInfos hitTouch = this.isGameObjectTouched(transform.name);

		if(hitTouch.isTouched == true){
			hitInfo = hitTouch.hitInfo;
				if(Vector3.Distance(hitInfo.point, myTransform.position)>0.02f){
					// A firstAngle of 0 marks a new grab, so the first hit only records the start
					// angle and the wheel does not jump.
					if(firstAngle == 0)
					{
						firstAngle = Mathf.Atan2(hitInfo.point.x - myTransform.position.x, hitInfo.point.y - myTransform.position.y) * Mathf.Rad2Deg; 
						previousAngle = (360+firstAngle)%360;
					}
					else
					{
						float angle = (360+Mathf.Atan2(hitInfo.point.x - myTransform.position.x, hitInfo.point.y - myTransform.position.y) * Mathf.Rad2Deg)%360;
						// A change over 300 degrees means the angle crossed the 0/360 seam:
						// previous 350 and new 10 adds 360-340 = 20, not -340.
						if(Mathf.Abs(angle - previousAngle) > 300 )
						{
							if(angle - previousAngle >= 0)
								angleSum+= -360+angle-previousAngle;
							else
								angleSum+= 360+angle-previousAngle;
						}
						else
						{
							angleSum+= angle-previousAngle;
						}
						angleSum = Mathf.Clamp(angleSum,-MAX_ROTATION,MAX_ROTATION);
						previousAngle = angle;
					}
				}
		}else
		{
			firstAngle = 0;
			previousAngle = 0;
			// Released: each tick keeps 90% of the turn and snaps to zero below one degree.
			angleSum*=SPRING;
			if(Mathf.Abs(angleSum)<1)
				angleSum = 0;
		}
		normalizedTurn = angleSum*ONE_UPON_MAX_ROTATION;
		myTransform.eulerAngles = new Vector3(0,0,-angleSum);
		
 	
 	}

	    
	public TouchInfos isGameObjectTouched(string objName) {
		foreach(Touch touch in Input.touches) {
			Vector2 touchPosition = touch.position;
		 
		    Ray ray = camToUse.ScreenPointToRay (touchPosition);
		    RaycastHit hit;
		       
		      if (Physics.Raycast (ray, out hit)){
		        if(hit.collider.gameObject.name == objName){
		            return new TouchInfos(true, hit, touch);
		        }
		    }
		} // end foreach...Touch...touches
		 
		return new TouchInfos(false);

	}  
	
	public bool checkTouch(Vector2 position) {
		foreach(Touch touch in Input.touches) {
			
		    // With no touches the loop never runs and the result is false; otherwise any collider
		    // hit counts.
		    Ray ray = camToUse.ScreenPointToRay (position);
		    RaycastHit hit;
		       
		      if (Physics.Raycast (ray, out hit)){
		        return true;
		      }
		}
		return false;
	}	
}
