/*
 * Counts ParkingTrigger colliders inside this trigger; when the count reaches four it marks the
 * level parked and sets the time scale.
 */
using UnityEngine;

[System.Serializable]
public class Parkingspace : MonoBehaviour
{
	public int parkingTriggerCount;
	public string nextLevelName;
	public ingameGUI ingame;
	
	public int timeScale;
	
	
	public void OnTriggerEnter(Collider coll)
	{
		if(coll.tag == "ParkingTrigger" ){
			parkingTriggerCount++;
			// Checked only on entry, and only at exactly four.
			if(parkingTriggerCount == 4){
				ingame.parked = true;
				Time.timeScale = timeScale;
			}

		}
	}
	
	public void OnTriggerExit(Collider coll)
	{
		if(coll.tag == "ParkingTrigger")
			parkingTriggerCount --;
	}
}
