using UnityEngine;

public class VehicleRotation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 0.5 degrees per frame, so speed depends on frame rate: about 30 degrees per second
		// at 60 fps.
		transform.Rotate (new Vector3 (0, 0.5f, 0));
	}
}
