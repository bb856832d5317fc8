/*
 * Flags ingame.hittedSomething on any collision except with objects tagged noHit.
 */
using UnityEngine;

[System.Serializable]
public class hitSomething : MonoBehaviour {
	
	public ingameGUI ingame;
	
	
	public void OnCollisionEnter(Collision collision )
	{
		if ( collision.gameObject.tag == "noHit")
		{	
			return;
			
		}
		ingame.hittedSomething = true;
	}

}
