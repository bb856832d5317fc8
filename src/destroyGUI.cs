/*
 * Destroys its own GameObject three seconds after the object starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyGUI : MonoBehaviour {

	public IEnumerator Start () {
		yield return new WaitForSeconds(3);
		
		Destroy(this.gameObject);
		
	}
}
