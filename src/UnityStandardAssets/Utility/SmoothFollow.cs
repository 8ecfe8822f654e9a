/*
 * Keeps this object a set distance behind a target and a set height above it, then turns it to
 * face the target. Each LateUpdate eases only the yaw and the height toward the target's values,
 * while the horizontal offset is recomputed directly.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		[SerializeField]
		private Transform target;

		[SerializeField]
		private float rotationDamping;

		[SerializeField]
		private float heightDamping;

		[SerializeField]
		private float distance = 10f;

		[SerializeField]
		private float height = 5f;

		private void Start()
		{
		}

		private void LateUpdate()
		{
			// With no target assigned, the object stays where it is.
			if (!target)
			{
				return;
			}
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			// Damping times deltaTime is the fraction of the gap closed each frame: a damping of 2
			// at 0.02 s closes 4 %. LerpAngle takes the short way across 0/360.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
			transform.LookAt(target);
		}
	}
}
