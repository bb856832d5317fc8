/*
 * Sets engine audio pitch to 1 plus the RPM fraction, capped at 2.
 */
using UnityEngine;

[System.Serializable]
public class engineSound : MonoBehaviour {
	public Bus_Script bus;
	
	public void Update (){
		audio.pitch = Mathf.Abs(bus.EngineRPM/bus.MaxEngineRPM) + 1.0f;
		if(!(audio.pitch <= 2))
			audio.pitch = 2;
	}
}
