using UnityEngine;

// The loader's drive: touchInput sets gasInput, the touch steering wheel turns the front wheels.
[System.Serializable]
public class Bus_Script : MonoBehaviour {
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public TouchSteering steeringWheel;
	
	public float GearRatio;
	public float EngineTorque;
	public float MaxEngineRPM;
	public float MaxSteerAngle;
	
	public float gasInput;
	public float EngineRPM;
	
	public Bus_Script(){
		GearRatio = 4.31f;
		EngineTorque = 600.0f;
		MaxEngineRPM = 3000.0f;
		MaxSteerAngle = 30.0f;
	}
	
	public void FixedUpdate (){
		// The engine turns GearRatio times as fast as the front wheels.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio;
		
		// gasInput is 1 forward, -1 in reverse and 0 off the pedal.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio * gasInput;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio * gasInput;
		
		FrontLeftWheel.steerAngle = MaxSteerAngle * steeringWheel.normalizedTurn;
		FrontRightWheel.steerAngle = MaxSteerAngle * steeringWheel.normalizedTurn;
	}
}
