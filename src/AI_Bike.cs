/*
 * Drives a computer-controlled motorcycle around a loop of waypoints found at Start. Each Update
 * aims at the current waypoint, sets steering and throttle, then caps them by speed. Each
 * FixedUpdate applies lean torque and angular drag, and places and spins the wheel meshes. The
 * previous waypoint is kept as a respawn point for when the bike stays airborne. Trigger scripts
 * can also override the inputs through Turn, Speed, StopNow and Win.
 */
using UnityEngine;
using System.Collections;

public class AI_Bike : MonoBehaviour
{
	public float mototrInput;
	float SteerInput;
	public GameObject waypointContainer;
	/// <summary>
	/// Child transforms of the container, excluding the container itself, in the order
	/// GetComponentsInChildren returns them.
	/// </summary>
	Transform[] waypoints;
	int currentWaypoint = 0;
	public Transform wayPoint;
	public GameObject Anim;
	public string[] Acts;
	public Transform CoM;
	public float CurSpeed;
	public float MaxSpeed = 400;
	public float MinSpeed;
	public float Torque = 40 , MaxTorque = 1000;
	
	public WheelCollider WheelF,WheelR;
	public Transform WFmesh, WRmesh;
	float SteerAngle;
	float RotVal1 , RotVal2;

	public int myWayPoint;
	public int AILap;
	
	void OnGUI()
	{
	}

	void Start ()
	{
		waypointContainer = GameObject.Find("Waypoints");
		GetWaypoints();
		// The centre of mass is taken from the CoM marker's local position, so moving that child
		// changes how the bike balances.
		rigidbody.centerOfMass = CoM.localPosition;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
	}
	public GameObject backtrigger;
	void FixedUpdate()
	{
		if(CurSpeed > 50 && WheelF.isGrounded)
			rigidbody.angularDrag = 4;
		else if(CurSpeed > 50 && !WheelF.isGrounded)
			{
				new WaitForSeconds(1.5f);
				rigidbody.angularDrag = 2;
			}
				
		
		// The else pairs with the inner if, so angular drag goes to 4 when both wheels are
		// grounded but the bike leans past 45 degrees or has no steer input.
		if(WheelF.isGrounded && WheelR.isGrounded)
			if(Vector3.Angle(Vector3.up,transform.up) <= 45 && SteerInput != 0) 
			rigidbody.AddRelativeTorque(Vector3.forward*100*SteerInput);
		else
			rigidbody.angularDrag = 4;
		
		// Both wheels airborne with no Reset pending (stop) start one, which moves the bike to
		// wayPoint after 1.5 s unless it has landed by then.
		if(!WheelF.isGrounded && !WheelR.isGrounded && ! stop)
			StartCoroutine(Reset());
		
		RaycastHit frontHit = new RaycastHit();
		Vector3 frontCenter = WheelF.transform.TransformPoint(WheelF.center);
		// The ray reaches suspension travel plus radius. On a hit the mesh sits one radius above
		// the ground; otherwise it hangs at full suspension extension.
		if (Physics.Raycast(frontCenter, -WheelF.transform.up, out frontHit, 
			(WheelF.suspensionDistance + WheelF.radius)))
		{
			WFmesh.transform.position = frontHit.point + WheelF.transform.up * WheelF.radius;
		}
		else
		{
			WFmesh.transform.position = frontCenter - WheelF.transform.up * WheelF.suspensionDistance;
		}
		WFmesh.transform.rotation = WheelF.transform.rotation * 
			Quaternion.Euler(RotVal1, WheelF.steerAngle , 0);
		// rpm * 6 turns revolutions per minute into degrees per second (360 / 60), so 100 rpm
		// spins the mesh 600 degrees a second.
		RotVal1 += WheelF.rpm * 6 * Time.deltaTime;
		WheelHit frontGroundHit = new WheelHit();
		WheelF.GetGroundHit(out frontGroundHit);
		
		RaycastHit rearHit = new RaycastHit();
		Vector3 rearCenter = WheelR.transform.TransformPoint(WheelR.center);
		if (Physics.Raycast(rearCenter, -WheelR.transform.up, out rearHit, 
			(WheelR.suspensionDistance + WheelR.radius)))
		{
			WRmesh.transform.position = rearHit.point + WheelR.transform.up * WheelR.radius;
		}
		else
		{
			WRmesh.transform.position = rearCenter - WheelR.transform.up * WheelR.suspensionDistance;
		}
		WRmesh.transform.rotation = WheelR.transform.rotation * 
			Quaternion.Euler(RotVal2, WheelR.steerAngle , 0);
		RotVal2 += WheelR.rpm * 6 * Time.deltaTime;
		WheelHit rearGroundHit = new WheelHit();
		WheelR.GetGroundHit(out rearGroundHit);
		// Engine pitch follows rear wheel rpm scaled by MaxSpeed, so 200 rpm with MaxSpeed 400
		// gives pitch 0.5.
		audio.pitch = (WheelR.rpm/MaxSpeed);
	}
	void Update()
	{
		CurSpeed = rigidbody.velocity.magnitude* 3.0f;
		// Torque uses the throttle left from the previous frame, before NavigateTowardsWaypoint
		// and the speed caps below overwrite it.
		WheelR.motorTorque = Torque * mototrInput ;
		WheelF.steerAngle = SteerAngle * SteerInput;
		NavigateTowardsWaypoint();
		
		// Later checks override earlier ones. At 130 the angle passes 8, 9, 10 and 1 and ends at 9
		// with throttle -1, because the check above 80 runs last.
		if(CurSpeed > 30)
			SteerAngle = 8;
		if(CurSpeed > 60)
			SteerAngle = 9;
		if(CurSpeed > 100)
			SteerAngle = 10;
		if(CurSpeed > 120)
			{
				SteerAngle = 1;
				mototrInput = -1;
			}
		
		if(CurSpeed < 30)
			SteerAngle = 27;
		if(CurSpeed > 80)
			{
				SteerAngle = 9;
				mototrInput = -1;
			}
		
		
	}
	void NavigateTowardsWaypoint()
	{
		// The target is flattened to the bike's own height and turned into local space, so x is
		// sideways offset and z is distance ahead.
		var pos = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x,
								transform.position.y,
								waypoints[currentWaypoint].position.z));
								
								// The previous waypoint, or the first one at the start, is where
								// Reset respawns the bike.
								if(currentWaypoint>0)
									wayPoint = waypoints[currentWaypoint-1];
								else
									wayPoint = waypoints[currentWaypoint];
								
		// SteerInput is the sine of the bearing to the target, in -1..1. For local (3,0,4) it is
		// 3/5 = 0.6, which falls in the 0.5 throttle branch. For (1,0,4) it is about 0.24, giving
		// a throttle of about 0.97 - 0.24 = 0.73.
		SteerInput = pos.x / pos.magnitude;

		if( (Mathf.Abs(SteerInput)) < 0.5f)
			mototrInput = (pos.z / pos.magnitude) -Mathf.Abs(SteerInput) ;
		else
			mototrInput = 0.5f ;
		
		
		// Within 10 units the next waypoint becomes the target. Passing the last one wraps to
		// index 0 and counts a lap.
		if(pos.magnitude < 10)
		{
			currentWaypoint++;
			myWayPoint++;
			if(currentWaypoint >= waypoints.Length)
			{
				currentWaypoint = 0 ;
				AILap++;
			}
		}
	}
	void GetWaypoints()
	{
		Transform[] waypointPositions = waypointContainer.GetComponentsInChildren<Transform>();
		// The array is one shorter than the result because that result also contains the
		// container's own transform.
		waypoints = new Transform[waypointPositions.Length - 1];
		int index = 0;
		for (var i = 0; i<waypointPositions.Length; i++) {
			if (waypointPositions[i]!=waypointContainer.transform) {
				waypoints[index] = waypointPositions[i]; 
				index ++;
			}
		}
	}
	public bool stop = false;
	/// <summary>
	/// stop is cleared before the landing check, so a bike that stays airborne can start a new
	/// Reset on the next FixedUpdate.
	/// </summary>
	IEnumerator Reset()
	{
		stop = true;
		yield return new WaitForSeconds(1.5f);
		stop = false;
		if(WheelF.isGrounded || WheelR.isGrounded)
			yield break;
		transform.position = wayPoint.position;
		transform.rotation = wayPoint.rotation;
		
	}
	// Sent by TriggerSpeed and backTrigger.
	public void Turn(int val)
	{
		// Lasts only until the next Update, where NavigateTowardsWaypoint recomputes SteerInput.
		SteerInput = val;
	}
	public void Speed(int val)
	{
		// This value drives the rear torque once, at the start of the next Update, before
		// navigation replaces it.
		mototrInput = val;
	}
	public void StopNow()
	{
		// Only linear velocity is cleared; angular velocity is left as it is.
		rigidbody.velocity = Vector3.zero;
	}
	public void Win()
	{
		Anim.animation.Play(Acts[0]);
		// Lowering Torque slows the bike for the rest of the scene.
		Torque = 15;
	}
}
