/*
 * Orbits the camera around a target at a fixed distance, slowly easing toward a height of 1.25.
 * The yaw angle grows with time through rot, the position is smoothed toward the orbit point, and
 * the camera looks at the target's ground point.
 */
using UnityEngine;

public class CarCamAround : MonoBehaviour 
{
	 
		public Transform target;
		
		private float distance = 5.0f;
		private float heightDamping = 2.0f;
		private float rotationDamping = 3.0f;
		private Vector3 lastPos = Vector3.zero;
	 	private Vector3 currentVelocity = Vector3.zero;
		float wantedRotationAngle;
	
		void LateUpdate ()
		{
			if (!target)
				return;
		
				
			currentVelocity = ( target.position - lastPos )/Time.deltaTime;
			currentVelocity.y = 0;
			lastPos = target.position;
			rot += Time.deltaTime;
			// Starting at -45 degrees, the angle falls by 30 degrees each second, so a full orbit
			// takes 12 seconds.
			wantedRotationAngle = -45 -rot*30; 

			float wantedHeight = 1.25f ;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			currentRotationAngle = wantedRotationAngle;
			// At 50 frames per second each frame closes 2 * 0.02 = 4% of the height gap.
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime); 
			
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0); 
			
			Vector3 pos = target.position;
			pos -= currentRotation * Vector3.forward * distance;
			pos.y = currentHeight;
			// A factor of deltaTime * 10 makes the camera trail the orbit point rather than snap
			// to it.
			transform.position = Vector3.Lerp (transform.position, pos, Time.deltaTime*10); 
			Vector3 tar = target.position;
			tar.y = 0;
			transform.LookAt (tar);
		}
	 
	 public float rot;
}
