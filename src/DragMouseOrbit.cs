/*
 * Orbits the camera around target. While the left mouse button is held, mouse movement adds to a
 * rotation velocity, which keeps turning the camera and fades out after release. The scroll wheel
 * zooms between distanceMin and distanceMax, and a linecast against Layermask pulls the camera in
 * front of blocking geometry.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Mouse drag Orbit with zoom")]
public class DragMouseOrbit : MonoBehaviour
{

	public Transform target;
	public LayerMask Layermask;
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;

	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	public float distanceMin = .5f;
	public float distanceMax = 15f;

	private float rotationYAxis;
	private float rotationXAxis;

	private float velocityX;
	private float velocityY;

	public float smoothTime=2f;

	void Start()
	{
		Vector3 angles = transform.eulerAngles;
		rotationYAxis = angles.y;
		rotationXAxis = angles.x;

		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
	
	 void LateUpdate()
	 {

		if (target)
		{
			if (Input.GetMouseButton(0)) {
				// Horizontal speed is scaled by distance, so at distance 10 a drag turns the
				// camera twice as fast as at 5; vertical speed is not scaled.
				velocityX += xSpeed * Input.GetAxis("Mouse X") * distance * 0.02f;
				velocityY += ySpeed * Input.GetAxis("Mouse Y") * 0.02f;
			}

			rotationYAxis += velocityX;
			rotationXAxis -= velocityY;

			rotationXAxis = ClampAngle(rotationXAxis, yMinLimit, yMaxLimit);

			Quaternion rotation = Quaternion.Euler(rotationXAxis, rotationYAxis, 0);

			// Scrolling up shrinks distance: an axis reading of 0.1 moves the camera 0.5 units
			// closer before the clamp.
			distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);

			RaycastHit hit;
			// When geometry on Layermask lies between the target and the camera, the camera is
			// pulled in by the hit distance for this frame; distance itself is kept.
			float currentDistance = distance;
			if (Physics.Linecast(target.position, transform.position, out hit,Layermask))
			{
				currentDistance -=hit.distance;
			}
			Vector3 negDistance = new Vector3(0.0f, 0.0f, -currentDistance);
			Vector3 position = rotation * negDistance + target.position;

			transform.rotation = rotation;
			transform.position = position;

			// Velocity decays toward zero by deltaTime times smoothTime each frame; at 60 fps with
			// smoothTime 2 about 3.3% is lost per frame, which gives the drift after release.
			velocityX = Mathf.Lerp(velocityX, 0, Time.deltaTime * smoothTime);
			velocityY = Mathf.Lerp(velocityY, 0, Time.deltaTime * smoothTime);
		}
	 }
	
	/// <summary>
	/// Wraps the angle by at most one turn, then clamps it: 370 becomes 10, which lies inside the
	/// default -20 to 80 range, while 100 stays 100 and clamps to 80.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
}
