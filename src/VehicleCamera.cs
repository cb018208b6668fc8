using UnityEngine;

/// <summary>
/// Follow camera: stands distance from the target along the target's yaw plus yRotation (0 behind,
/// 180 in front) and height above it, facing it tilted down by Angle degrees.
/// </summary>
public class VehicleCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 7.4f;
	public float height = 2.89f;
	public float Angle = 6.67f;
	public float yRotation = 0f;

	void LateUpdate ()
	{
		float yaw = target.eulerAngles.y + yRotation;
		transform.position = target.position + new Vector3 (-Mathf.Sin (yaw * Mathf.Deg2Rad) * distance, height, -Mathf.Cos (yaw * Mathf.Deg2Rad) * distance);
		transform.eulerAngles = new Vector3 (Angle, yaw, 0);
	}
}
