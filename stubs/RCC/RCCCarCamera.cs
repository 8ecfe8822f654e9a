// Small replacement for the car-physics asset's chase camera: it stands distance behind and height
// above the player's car and looks at it.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
	public float distance = 8;
	public float height = 3;

	void LateUpdate()
	{
		if (!playerCar)
			return;
		transform.position = playerCar.position - Quaternion.Euler(0, playerCar.eulerAngles.y, 0) * Vector3.forward * distance + new Vector3(0, height, 0);
		transform.LookAt(playerCar);
	}
}
