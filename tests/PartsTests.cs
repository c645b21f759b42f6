/*
 * Each test builds game components through the World base's Add helper, drives them with Host
 * frames, key presses or gizmo drawing, and then checks transforms, animation names or counters.
 * Two tests set process-wide values: Time.timeScale and MotoBike_01.Controls.
 */
using UnityEngine;
using Xunit;

public class PartsTests : World
{
	[Fact]
	public void TurntablesTurnAtTheirRates()
	{
		var target = new GameObject("Bike").transform;
		var cam = Add<CarCamAround>("Cam");
		cam.target = target;
		var spin = Add<BikeRotate>("Spin");
		var rotate = Add<Rotate>("Rotate");
		rotate.speed = new Vector3(0, 10, 0);
		var orbit = Add<RotateAround>("Orbit");
		(orbit.centerPos, orbit.Speed, orbit.transform.position) = (target, 90, new Vector3(10, 0, 0));
		Host.Frame();
		// The baseline is read after the first frame, so that frame's turn is left out of the 9.8
		// check.
		float start = rotate.transform.eulerAngles.y;
		Host.Frames(49);
		Assert.Equal(45f, spin.transform.eulerAngles.y, 2);
		Assert.Equal(start + 9.8f, rotate.transform.eulerAngles.y, 0.01f);
		// 50 frames carry the orbit a quarter turn, from (10,0,0) to (0,0,-10).
		Assert.Equal(-10f, orbit.transform.position.z, 3);
		Assert.Equal(0f, orbit.transform.position.x, 3);
		// 100 more frames of 0.1 each come before the camera's final offset is checked.
		Host.Frames(100, 0.1f);
		var d = cam.transform.position - target.position;
		Assert.Equal(1.25f, d.y, 3);
		Assert.Equal(5f, new Vector3(d.x, 0, d.z).magnitude, 3);
	}

	[Fact]
	public void RiderLeansWithKeysAndMountsBeforeDriving()
	{
		var rider = Add<Animation>("Rider");
		rider.gameObject.AddComponent<Animate>();
		rider.gameObject.AddComponent<StartAnim>();
		Host.Frame();
		Assert.Equal("MountBike", rider.playing);
		Host.Press(KeyCode.D);
		Host.Frame();
		Assert.Equal("DriveRight", rider.playing);
		Host.Press(KeyCode.A);
		Host.Frame();
		Assert.Equal("DriveLeft", rider.playing);
		Assert.Empty(rider.queued);
		Host.Frames(173);
		// These two clips are queued only after 173 further frames.
		Assert.Equal(new[] { "DriveStart", "DriveLoop" }, rider.queued);
	}

	[Fact]
	public void LapLineCountsOnlyEnemies()
	{
		var line = Add<EnemyLap>("LapLine");
		var rider = Add<EnemyLapGet>("Rider", "Enemy");
		var other = Add<EnemyLapGet>("Other");
		Host.Frame();
		foreach (var r in new[] { rider, other })
			line.SendMessage("OnTriggerEnter", r.gameObject.AddComponent<Collider>());
		Assert.Equal((1, 0), (rider.mylaps, other.mylaps));
	}

	[Fact]
	public void TimerCountsUntilTheThirdFrameOnTheFinishLine()
	{
		var timer = Add<Timer>("Timer");
		(timer.guiTime, timer.myWC) = (timer.gameObject.AddComponent<GUIText>(), Add<WheelCollider>("Wheel"));
		Time.timeScale = 0.5f;
		// With timeScale 0.5, each 0.2 frame adds 0.1, so ten frames give 1.0.
		Host.Frames(10, 0.2f);
		Assert.Equal(1f, timer.pastTime, 4);
		Assert.Equal(timer.pastTime.ToString(), timer.guiTime.text);
		timer.myWC.ground = Add<Collider>("Line", "Finish");
		Host.Frames(5, 0.2f);
		// Five frames on the finish line add only 0.2, so counting stops on the third.
		Assert.Equal(1.2f, timer.pastTime, 4);
	}

	[Fact]
	public void PathLengthAddsUpAndRankPicksTheLongest()
	{
		var player = Add<PositionManager>("MotoPlayer");
		foreach (var name in new[] { "MotoEnemy_A", "MotoEnemy_B", "MotoEnemy_C" }) new GameObject(name);
		var rank = Add<RankManager>("Rank");
		(rank.dist, rank.Bikes) = (new float[4], new Transform[4]);
		Host.Frame();
		foreach (var z in new[] { 4, 0 })
		{
			player.transform.position = new Vector3(3, 0, z);
			Host.Frame();
		}
		// Moving from the origin to (3,0,4) covers 5, and then to (3,0,0) covers 4, for 9 in all.
		Assert.Equal(9f, player.dist, 4);
		for (int i = 1; i <= 4; i++) rank.SendMessage("Getdist" + i, i == 3 ? 9f : 1f);
		Host.Frame();
		// Slot 3, which holds the largest distance, is reported as index 2.
		Assert.Equal(2, rank.Index);
	}

	[Fact]
	public void SensorControlsHideTheTouchButtons()
	{
		var touchPads = Add<DisableObject>("Pads");
		Host.Frame();
		MotoBike_01.Controls = "Sensor";
		var hidden = Add<DisableObject>("Pads2");
		Host.Frame();
		// Only the DisableObject added after Controls became "Sensor" deactivates its object.
		Assert.Equal((true, false), (touchPads.gameObject.activeSelf, hidden.gameObject.activeSelf));
	}

	[Fact]
	public void WaypointGizmosMarkTheObjectAndEachChild()
	{
		var waypoints = Add<DrawWaypointGizmos_Script>("Waypoints");
		waypoints.transform.position = new Vector3(1, 0, 0);
		Child(waypoints.gameObject, "W").localPosition = new Vector3(0, 0, 5);
		Host.DrawGizmos();
		// The child's local (0,0,5) under the parent at (1,0,0) puts its sphere at (1,0,5).
		Assert.Equal(new[] { (new Vector3(1, 0, 0), 1f), (new Vector3(1, 0, 5), 1f) }, Host.Spheres);
	}
}
