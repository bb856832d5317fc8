/*
 * Anti-roll bar for one axle: each physics step measures how far each wheel's suspension is
 * compressed and pushes the two sides in opposite directions in proportion to the difference.
 */
using UnityEngine;

[System.Serializable]
public class antiRollBar : MonoBehaviour {
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRoll;
	public antiRollBar(){
		AntiRoll = 5000.0f;
	}
	
	public void FixedUpdate (){
		WheelHit hit = new WheelHit();
		
		float travelL = 1.0f;
		float travelR = 1.0f;
		
		bool groundedL = WheelL.GetGroundHit(out hit);
		// Travel is 0 at full compression and 1 at full extension; a wheel off the ground counts
		// as fully extended.
		if (groundedL) travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR) travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		
		float antiRollForce = (travelL - travelR) * AntiRoll;
		
		if (groundedL) rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce,WheelL.transform.position);
		if (groundedR) rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce,WheelR.transform.position);
	}
}
