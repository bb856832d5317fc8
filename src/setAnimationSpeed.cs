/*
 * At start, sets the UpDownAnimation clip's playback speed, 0.5 by default.
 */
using UnityEngine;

[System.Serializable]
public class setAnimationSpeed : MonoBehaviour {
	public float speed;

	public setAnimationSpeed(){
		speed = 0.5f;
	}
	
	public void Start (){
		animation["UpDownAnimation"].speed = speed;
	}
}
