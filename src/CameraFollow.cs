using UnityEngine;
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraFollow : MonoBehaviour
{
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	/// <summary>
	/// Lerp factor per second; 2 at 60 fps moves about 3% of the remaining height gap each frame.
	/// </summary>
	public float heightDamping = 2.0f;
	/// <summary>
	/// Used for both the yaw lerp and the rotation slerp; larger values track turns faster.
	/// </summary>
	public float rotationDamping = 3.0f;

	void LateUpdate()
	{
			// Early out if we don't have a target
			if (!target) { return; }
			
			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			 transform.position = target.position;
			// Places the camera distance units behind the target along the damped yaw, on the
			// target's height for now.
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the rotation to look at the target
			transform.rotation = Quaternion.Slerp(transform.rotation, currentRotation, rotationDamping * Time.deltaTime);
			 
			  // Only y is damped; x and z follow the target every frame.
			  transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		transform.LookAt(target);
    }
}
