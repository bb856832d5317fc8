using UnityEngine;

/// <summary>
/// This class has no behaviour because both Unity callbacks are empty.
/// </summary>
[System.Serializable]
public class driverCab : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
