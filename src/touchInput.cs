/*
 * Drives the bus from on-screen pedal and gear controls, checking every touch each frame. A touch
 * that begins on the gas pedal sets bus.gasInput to 1, or -1 in reverse, and releases the front
 * brakes. The brake pedal applies front brake torque, and the transmission control toggles reverse
 * and swaps its texture. gasFinger and brakeFinger remember which finger pressed each pedal, so
 * only that finger's release undoes it.
 */
using UnityEngine;

[System.Serializable]
public class touchInput : MonoBehaviour {

	public Bus_Script bus;
	public bool isReverse;
	public GUITexture gasPedal;
	public GUITexture brakePedal;
	public GUITexture transmissionControl;
	public Texture2D transmissionForward;
	public Texture2D transmissionReverse;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	private int gasFinger = -1;
	private int brakeFinger = -1;
	
	public void Update (){
		foreach(Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && gasPedal.HitTest(touch.position))
			{
			gasFinger = touch.fingerId;
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
			
			if(!isReverse)
				bus.gasInput = 1;
			else {
				bus.gasInput = -1;
			}
		}
			else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == gasFinger)
			{
			gasFinger = -1;
			// Lifting the gas leaves a light brake torque of 5 on the front wheels.
			FrontLeftWheel.brakeTorque = 5;
			FrontRightWheel.brakeTorque = 5;
			bus.gasInput = 0;
		}

		
			
		if (touch.phase == TouchPhase.Began && brakePedal.HitTest(touch.position))
			{
			brakeFinger = touch.fingerId;
			FrontLeftWheel.brakeTorque = 60;
			FrontRightWheel.brakeTorque = 60;
			

		}
			else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == brakeFinger)
			{
			brakeFinger = -1;
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;

		}
		
		if (touch.phase == TouchPhase.Began && transmissionControl.HitTest(touch.position))
			{
			if(!isReverse) {
				transmissionControl.texture = transmissionReverse;

				isReverse = true;
			}
			else {
				transmissionControl.texture = transmissionForward;

				isReverse = false;
			}

		}
		}
		
		
	}
}
