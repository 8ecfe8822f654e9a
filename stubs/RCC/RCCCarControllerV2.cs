// Small replacement for the car-physics asset's car controller: it reads the car's speed in km/h
// from its Rigidbody. Engine, wheels and steering are not simulated.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;

	void Update()
	{
		speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
	}
}
