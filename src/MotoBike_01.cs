/*
 * Drives a two-wheeled physics vehicle from touch buttons, device tilt or waypoint following, and
 * keeps the wheel meshes aligned with their wheel colliders. Update reads speed, sets rear motor
 * torque and front steer angle, and picks a speed-dependent steer limit; in auto mode it also
 * steers toward the next waypoint. FixedUpdate adjusts angular drag, applies airborne and lean
 * torques, and positions the wheel meshes. Reset returns the bike to the waypoint before its
 * current target; the GUI button, a sustained pitch in Update or a crash in PlayerDown can start
 * it. GetWaypoints runs in Start, before Update begins navigating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MotoBike_01 : MonoBehaviour
{
    public Rect UpR = new Rect(0f, 0f, 0f, 0f);

    public GUIStyle ResetStyle;

    public GUITexture myback;

    public GUITexture myfarword;

    public GUITexture myleft;

    public GUITexture myright;

    public GUITexture myPunch;

    public GameObject waypointContainer;

    /// <summary>
    /// Descendants of the "Waypoints" object in hierarchy order, without the container itself;
    /// filled by GetWaypoints.
    /// </summary>
    private Transform[] waypoints;

    /// <summary>
    /// Index of the waypoint being approached; wraps back to 0 after the last one.
    /// </summary>
    private int currentWaypoint;

    /// <summary>
    /// Respawn point used by Reset: the waypoint before currentWaypoint, or the first waypoint
    /// while currentWaypoint is 0.
    /// </summary>
    public Transform wayPoint;

    /// <summary>
    /// Design resolution; OnGUI scales GUI coordinates by the screen size over these values.
    /// </summary>
    public float native_width = 1280f;

    public float native_height = 800f;

    /// <summary>
    /// Throttle, multiplied into rear motor torque and airborne pitch torque; touch buttons set it
    /// to -1, 0 or 1.
    /// </summary>
    public float mototrInput;

    /// <summary>
    /// Steering in -1..1, from touch buttons or, in auto mode, from the waypoint direction.
    /// </summary>
    public float SteerInput;

    public Texture2D PauseTex;

    public Rect PauseR = new Rect(0f, 0f, 0f, 0f);

    public GameObject Anim;

    public string[] Acts;

    public Transform CoM;

    /// <summary>
    /// Rigidbody speed times 3, recomputed every Update; it drives the torque cutoff, the steer
    /// limits and the drag.
    /// </summary>
    public float CurSpeed = 0f;

    public float MaxSpeed = 400f;

    public float MinSpeed = 0f;

    public int CurGear = 0;

    public float Torque = 40f;

    public float MaxTorque = 1000f;

    public bool auto;

    public WheelCollider WheelF;

    public WheelCollider WheelR;

    public Transform WFmesh;

    public Transform WRmesh;

    public float SteerAngle = 0f;

    private float RotVal1 = 0f;

    private float RotVal2 = 0f;

    public bool stop;

    /// <summary>
    /// On Android or iOS, the value "Sensor" makes steering come from device tilt instead of
    /// SteerInput.
    /// </summary>
    [NonSerialized]
    public static string Controls = string.Empty;

    /// <summary>
    /// Rounded CurSpeed, shared with other scripts; Start resets it to 0.
    /// </summary>
    [NonSerialized]
    public static float mySpeed = 0f;

    /// <summary>
    /// Counts every waypoint reached and, unlike currentWaypoint, never wraps.
    /// </summary>
    public int myWayPoint = 0;

    public GUIText testing;

    /// <summary>
    /// Consecutive Update frames spent with pitch between 20 and 50 degrees.
    /// </summary>
    private int reset_counter = 0;

    public void OnGUI()
    {
        // Rects are authored for 1280x800; at 1920x1080 the scale factors are 1.5 and 1.35.
        float x = Screen.width / this.native_width;
        float y = Screen.height / this.native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(x, y, 1f));
        // The pause texture and reset button are drawn only while myPosition.isDone is false.
        if (!myPosition.isDone)
        {
            GUI.DrawTexture(this.PauseR, this.PauseTex, ScaleMode.ScaleToFit, true, 0f);
            if (GUI.Button(this.UpR, string.Empty, this.ResetStyle))
            {
                this.StartCoroutine(this.Reset());
            }
        }
    }

    public void Start()
    {
        mySpeed = 0f;
        this.waypointContainer = GameObject.Find("Waypoints");
        this.GetWaypoints();
        // The center of mass comes from the CoM transform's local position, so moving that child
        // changes how the body tips.
        base.rigidbody.centerOfMass = this.CoM.localPosition;
        base.rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
    }

    public void FixedUpdate()
    {
        // Above speed 50, angular drag is 8 on the ground and 3 while the front wheel is airborne,
        // so the body turns more freely in the air.
        if (this.CurSpeed > 50f && this.WheelF.isGrounded)
        {
            base.rigidbody.angularDrag = 8f;
        }
        else if (this.CurSpeed > 50f && !this.WheelF.isGrounded)
        {
            new WaitForSeconds(1.5f);
            base.rigidbody.angularDrag = 3f;
        }
        // With both wheels down, a roll torque scaled by SteerInput is applied only when the body
        // leans more than 45 degrees from vertical; otherwise drag is raised to 8 to damp
        // rotation.
        if (this.WheelF.isGrounded && this.WheelR.isGrounded)
        {
            if (Vector3.Angle(Vector3.up, base.transform.up) > 45f && this.SteerInput != 0f)
            {
                base.rigidbody.AddRelativeTorque(Vector3.forward * 5000f * this.SteerInput);
            }
            else
            {
                base.rigidbody.angularDrag = 8f;
            }
        }
        else
        {
            // Airborne: W and S pitch the body and D and A roll it, each scaled by the current
            // throttle or steering, so a key does nothing while that input is 0.
            if (Input.GetKey(KeyCode.W))
            {
                base.rigidbody.AddRelativeTorque(Vector3.right * (1500f * this.mototrInput));
            }
            if (Input.GetKey(KeyCode.S))
            {
                base.rigidbody.AddRelativeTorque(Vector3.left * (-8500f * this.mototrInput));
            }
            if (Input.GetKey(KeyCode.D))
            {
                base.rigidbody.AddRelativeTorque(Vector3.back * (550f * this.SteerInput));
            }
            if (Input.GetKey(KeyCode.A))
            {
                base.rigidbody.AddRelativeTorque(Vector3.forward * -550f * this.SteerInput);
            }
        }
        // Each wheel mesh sits one radius above where a ray down the suspension axis hits the
        // ground; if nothing is hit within suspensionDistance + radius, it sits at full suspension
        // extension.
        RaycastHit frontHit = default(RaycastHit);
        Vector3 frontCenter = this.WheelF.transform.TransformPoint(this.WheelF.center);
        if (Physics.Raycast(frontCenter, -this.WheelF.transform.up, out frontHit, this.WheelF.suspensionDistance + this.WheelF.radius))
        {
            this.WFmesh.transform.position = frontHit.point + this.WheelF.transform.up * this.WheelF.radius;
        }
        else
        {
            this.WFmesh.transform.position = frontCenter - this.WheelF.transform.up * this.WheelF.suspensionDistance;
        }
        // RotVal1 accumulates spin at rpm * 6 degrees per second, since one revolution per minute
        // is 6 degrees per second; the collider's steer angle is added as yaw.
        this.WFmesh.transform.rotation = this.WheelF.transform.rotation * Quaternion.Euler(this.RotVal1, this.WheelF.steerAngle, 0f);
        this.RotVal1 += this.WheelF.rpm * 6f * Time.deltaTime;
        WheelHit frontGroundHit = default(WheelHit);
        this.WheelF.GetGroundHit(out frontGroundHit);
        RaycastHit rearHit = default(RaycastHit);
        Vector3 rearCenter = this.WheelR.transform.TransformPoint(this.WheelR.center);
        if (Physics.Raycast(rearCenter, -this.WheelR.transform.up, out rearHit, this.WheelR.suspensionDistance + this.WheelR.radius))
        {
            this.WRmesh.transform.position = rearHit.point + this.WheelR.transform.up * this.WheelR.radius;
        }
        else
        {
            this.WRmesh.transform.position = rearCenter - this.WheelR.transform.up * this.WheelR.suspensionDistance;
        }
        this.WRmesh.transform.rotation = this.WheelR.transform.rotation * Quaternion.Euler(this.RotVal2, this.WheelR.steerAngle, 0f);
        this.RotVal2 += this.WheelR.rpm * 6f * Time.deltaTime;
        WheelHit rearGroundHit = default(WheelHit);
        this.WheelR.GetGroundHit(out rearGroundHit);
        // Engine pitch follows rear-wheel rpm over MaxSpeed; 200 rpm with MaxSpeed 400 gives pitch
        // 0.5.
        base.audio.pitch = this.WheelR.rpm / this.MaxSpeed;
    }

    public void Update()
    {
        // After more than 25 consecutive frames of pitch between 20 and 50 degrees, every further
        // frame in that range starts another Reset until the pitch leaves the range.
        if (base.transform.eulerAngles.x > 20f && base.transform.eulerAngles.x < 50f)
        {
            this.reset_counter++;
            if (this.reset_counter > 25)
            {
                this.StartCoroutine(this.Reset());
            }
        }
        else
        {
            this.reset_counter = 0;
        }
        this.NavigateTowardsWaypoint();
        // A velocity of 10 m/s gives CurSpeed 30.
        this.CurSpeed = base.rigidbody.velocity.magnitude * 3f;
        // Motor torque is cut at speed 80 and above, which caps acceleration there.
        if (this.CurSpeed < 80f)
        {
            this.WheelR.motorTorque = this.Torque * this.mototrInput;
        }
        else
        {
            this.WheelR.motorTorque = 0f;
        }
        // On Android and iOS, tilt steers only when Controls is "Sensor". Other platforms always
        // use tilt, so SteerInput never turns the front wheel there.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Controls == "Sensor")
            {
                this.WheelF.steerAngle = this.SteerAngle * Input.acceleration.x * 2f;
            }
            else
            {
                this.WheelF.steerAngle = this.SteerAngle * this.SteerInput;
            }
        }
        else
        {
            this.WheelF.steerAngle = this.SteerAngle * Input.acceleration.x * 2f;
        }
        MotoBike_01.mySpeed = Mathf.Round(this.CurSpeed);
        // Checks run in order and later ones win. In auto mode at speed 130 the limit passes
        // through 8, 9, 10 and 1 and ends at 9, with throttle -1 from the last check overriding
        // the navigation throttle.
        if (this.auto)
        {
            if (this.CurSpeed > 30f)
            {
                this.SteerAngle = 8f;
            }
            if (this.CurSpeed > 60f)
            {
                this.SteerAngle = 9f;
            }
            if (this.CurSpeed > 100f)
            {
                this.SteerAngle = 10f;
            }
            if (this.CurSpeed > 120f)
            {
                this.SteerAngle = 1f;
                this.mototrInput = -1f;
            }
            if (this.CurSpeed < 30f)
            {
                this.SteerAngle = 27f;
            }
            if (this.CurSpeed > 80f)
            {
                this.SteerAngle = 9f;
                this.mototrInput = -1f;
            }
        }
        else
        {
            // Manual mode narrows steering as speed rises: 25 below 30, then 8, 4, 2 and 1 above
            // 120.
            if (this.CurSpeed > 30f)
            {
                this.SteerAngle = 8f;
            }
            if (this.CurSpeed > 60f)
            {
                this.SteerAngle = 4f;
            }
            if (this.CurSpeed > 100f)
            {
                this.SteerAngle = 2f;
            }
            if (this.CurSpeed > 120f)
            {
                this.SteerAngle = 1f;
            }
            if (this.CurSpeed < 30f)
            {
                this.SteerAngle = 25f;
            }
        }
        // A stationary touch inside a button sets that input. Any touch that ends, wherever it is,
        // zeroes both throttle and steering, and moving touches change nothing.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Stationary && this.myfarword.HitTest(touch.position))
            {
                this.mototrInput = 1f;
            }
            else if (touch.phase == TouchPhase.Ended && null != this.myfarword)
            {
                this.mototrInput = 0f;
            }
            if (touch.phase == TouchPhase.Stationary && this.myback.HitTest(touch.position))
            {
                this.mototrInput = -1f;
            }
            else if (touch.phase == TouchPhase.Ended && null != this.myback)
            {
                this.mototrInput = 0f;
            }
            if (touch.phase == TouchPhase.Stationary && this.myleft.HitTest(touch.position))
            {
                this.SteerInput = -1f;
            }
            else if (touch.phase == TouchPhase.Ended && null != this.myleft)
            {
                this.SteerInput = 0f;
            }
            if (touch.phase == TouchPhase.Stationary && this.myright.HitTest(touch.position))
            {
                this.SteerInput = 1f;
            }
            else if (touch.phase == TouchPhase.Ended && null != this.myright)
            {
                this.SteerInput = 0f;
            }
        }
        // Auto mode also forces the first animation in Acts, lowers Torque to 15 and enables the
        // main camera's BlurEffect, every frame.
        if (this.auto)
        {
            this.Anim.animation.Play(this.Acts[0]);
            this.Torque = 15f;
            Camera.main.GetComponent<BlurEffect>().enabled = true;
        }
    }

    /// <summary>
    /// Works in the bike's local space with the waypoint's height replaced by the bike's, so only
    /// the horizontal offset counts. Within 15 units the bike advances to the next waypoint,
    /// wrapping at the end of the list.
    /// </summary>
    public void NavigateTowardsWaypoint()
    {
        Vector3 pos = base.transform.InverseTransformPoint(new Vector3(this.waypoints[this.currentWaypoint].position.x, base.transform.position.y, this.waypoints[this.currentWaypoint].position.z));
        if (this.currentWaypoint > 0)
        {
            this.wayPoint = this.waypoints[this.currentWaypoint - 1];
        }
        else
        {
            this.wayPoint = this.waypoints[this.currentWaypoint];
        }
        if (this.auto)
        {
            // Steering is the sideways share of the direction. Below 0.5, throttle is the forward
            // share minus that steering: a target 20 degrees right gives steer 0.34 and throttle
            // about 0.6. A target 45 degrees right gives 0.71, so throttle is a fixed 0.5.
            this.SteerInput = pos.x / pos.magnitude;
            if (Mathf.Abs(this.SteerInput) < 0.5f)
            {
                this.mototrInput = pos.z / pos.magnitude - Mathf.Abs(this.SteerInput);
            }
            else
            {
                this.mototrInput = 0.5f;
            }
        }
        if (pos.magnitude < 15f)
        {
            this.currentWaypoint++;
            this.myWayPoint++;
            if (this.currentWaypoint >= this.waypoints.Length)
            {
                this.currentWaypoint = 0;
            }
        }
    }

    /// <summary>
    /// The array is one shorter than the result because GetComponentsInChildren also returns the
    /// container's own Transform, which is skipped; nested children are included too.
    /// </summary>
    public void GetWaypoints()
    {
        Transform[] waypointPositions = this.waypointContainer.GetComponentsInChildren<Transform>();
        this.waypoints = new Transform[waypointPositions.Length - 1];
        int index = 0;
        foreach (Transform waypoint in waypointPositions)
        {
            if (waypoint != this.waypointContainer.transform)
            {
                this.waypoints[index] = waypoint;
                index++;
            }
        }
    }

    /// <summary>
    /// Turns on auto mode, which NavigateTowardsWaypoint and Update use to steer, throttle and
    /// animate the bike.
    /// </summary>
    public void Auto()
    {
        this.auto = true;
    }

    /// <summary>
    /// Acts only above speed 50. It freezes the rigidbody, plays the crash animation and, unless
    /// myPosition.isDone, tells the camera. After 1.3 seconds it resumes driving and respawns
    /// through Reset; at lower speeds it ends at once.
    /// </summary>
    public IEnumerator PlayerDown()
    {
        if (this.CurSpeed > 50f)
        {
            this.stop = true;
            base.rigidbody.Sleep();
            this.Anim.animation.Play("Crash");
            if (!myPosition.isDone)
            {
                Camera.main.SendMessage("Crash");
            }
            yield return new WaitForSeconds(1.3f);
            this.stop = false;
            base.rigidbody.WakeUp();
            this.Anim.animation.Play("DriveLoop");
            this.StartCoroutine(this.Reset());
        }
    }

    /// <summary>
    /// Moves the bike to wayPoint's position and rotation and holds the rear brake at 200 for one
    /// second afterwards.
    /// </summary>
    public IEnumerator Reset()
    {
        this.WheelR.brakeTorque = 200f;
        base.rigidbody.angularDrag = 0f;
        base.rigidbody.AddRelativeTorque(Vector3.zero);
        base.transform.position = this.wayPoint.position;
        base.transform.rotation = this.wayPoint.rotation;
        yield return new WaitForSeconds(1);
        this.WheelR.brakeTorque = 0f;
    }

    public void Main()
    {
    }
}
