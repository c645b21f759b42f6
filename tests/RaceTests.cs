/*
 * Drives whole races built by Race and checks the bike, rider AI, HUD, finish and camera behaviour
 * through frames, touches, taps and sent messages. Expected numbers come from the level's fixed
 * layout: waypoints at z 50, 100 and 150, buttons from Button and pads from Pad. Several tests
 * depend on static state set in one step and read in the next, such as myPosition.isDone and the
 * CarCheckpoint counters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : World
{
	[Fact]
	public void CountdownHoldsTheBikesThenCountsThreeTwoOneGo()
	{
		Race();
		var count = Add<AudioSource>("CountDown").gameObject.AddComponent<CountDown>();
		(count.countMax, count.mySkin, count.StartAudio) = (3, Skin(), new AudioClip("start"));
		var buttons = GameObject.Find("GUIButtons");
		var seen = new List<string>();
		for (int s = 0; s < 4; s++)
		{
			// The first reading comes after one 0.25 s frame and each later one after four more,
			// one second apart.
			Host.Frames(s == 0 ? 1 : 4, 0.25f);
			seen.Add(count.LabelText);
			// Bikes and buttons stay disabled through the whole count, Go! included.
			Assert.False(Player.enabled || Rider("C").enabled || buttons.activeSelf);
		}
		Host.Frames(4, 0.25f);
		Assert.Equal(new[] { "3", "2", "1", "Go!" }, seen);
		Assert.Equal("", count.LabelText);
		Assert.True(Player.enabled && Rider("A").enabled && Rider("B").enabled && buttons.activeSelf);
		// The start sound plays once, at volume scale 0.6.
		Assert.Equal(0.6f, count.audio.played.Single().scale);
		// Setting the static isDone flag hides the buttons again on the next frame.
		myPosition.isDone = true;
		Host.Frame();
		Assert.False(buttons.activeSelf);
	}

	[Fact]
	public void RidersSteerToWaypointsCountLapsAndAreResetAfterAJump()
	{
		Race();
		var a = Rider("A");
		a.transform.position = new Vector3(10, 0, 0);
		Host.Frames(2);
		// sqrt(2600) is the length of the offset (-10, 0, 50) from the rider to the first
		// waypoint, so the steer is 27 × -10 / 50.99 ≈ -5.30.
		Assert.Equal(27 * -10 / System.MathF.Sqrt(2600), a.WheelF.steerAngle, 3);
		Assert.Equal(40 * 40 / System.MathF.Sqrt(2600), a.WheelR.motorTorque, 3);
		a.transform.position = new Vector3(0, 0, 45);
		Host.Frame();
		// Standing 5 short of the waypoint at z 50 is close enough to move on to the next one.
		Assert.Equal(1, a.myWayPoint);
		// Visiting z 100, then z 150 twice, completes a lap.
		foreach (var z in new[] { 99, 149, 149 }) { a.transform.position = new Vector3(0, 0, z); Host.Frame(); }
		Assert.Equal(1, a.AILap);
		a.WheelF.ground = a.WheelR.ground = null;
		a.transform.position = new Vector3(9, 9, 70);
		// With both wheels off the ground the rider is left alone for 70 frames and put back at z
		// 50 within the next 10.
		Host.Frames(70);
		Assert.Equal(70, a.transform.position.z);
		Host.Frames(10);
		Assert.Equal(new Vector3(0, 0, 50), a.transform.position);
		a.transform.position = new Vector3(9, 9, 70);
		// A new airborne stretch starts its wait again, so the rider is not moved on the first
		// frame.
		Host.Frame();
		Assert.Equal(70, a.transform.position.z);
		a.WheelF.ground = a.WheelR.ground = GameObject.Find("Ground").collider;
		// Back on the ground, 80 frames pass without a reset.
		Host.Frames(80);
		Assert.Equal(70, a.transform.position.z);
	}

	static GUITexture Pad(int x)
	{
		// Each pad is 50 square at the given x; Hold touches at y 9 land inside the pads whose x
		// range covers them.
		var pad = Add<GUITexture>("Pad" + x);
		pad.pixelInset = new Rect(x, 0, 50, 50);
		return pad;
	}

	static void Hold(int x1, int x2)
	{
		Host.Touches.Clear();
		Host.Touches.Add(new Touch(TouchPhase.Stationary, new Vector2(x1, 9)));
		Host.Touches.Add(new Touch(TouchPhase.Stationary, new Vector2(x2, 9)));
		Host.Frames(2);
	}

	[Fact]
	public void TouchButtonsDriveAndSteerAndTorqueStopsAt80()
	{
		Race();
		// The Android platform makes the bike read touches on the pads rather than keys.
		Application.platform = RuntimePlatform.Android;
		var p = Player;
		(p.myfarword, p.myback, p.myleft, p.myright) = (Pad(0), Pad(100), Pad(200), Pad(300));
		// x 9 is on the forward pad and x 309 on the right pad, giving full torque 40 and steer
		// 25.
		Hold(9, 309);
		Assert.Equal((40f, 25f), (p.WheelR.motorTorque, p.WheelF.steerAngle));
		Hold(109, 209);
		Assert.Equal((-40f, -25f), (p.WheelR.motorTorque, p.WheelF.steerAngle));
		// 30 m/s reads as speed 90 here, which is over 80, so torque drops to 0.
		p.rigidbody.velocity = new Vector3(0, 0, 30);
		Host.Frame();
		Assert.Equal((0f, 90f), (p.WheelR.motorTorque, MotoBike_01.mySpeed));
		(MotoBike_01.Controls, Host.Acceleration) = ("Sensor", new Vector3(0.5f, 0, 0));
		Host.Frame();
		Assert.Equal(4f, p.WheelF.steerAngle);
	}

	[Fact]
	public void ResetButtonAndTiltPutTheBikeOnTheLastWaypointWithABrakeForASecond()
	{
		Race();
		var p = Player;
		p.UpR = Button(6);
		p.transform.position = new Vector3(0, 0, 45);
		// This frame at z 45 records the waypoint at z 50 as the last one reached.
		Host.Frame();
		p.transform.position = new Vector3(5, 0, 80);
		Tap(p.UpR);
		// The reset places the bike on that waypoint and brakes the rear wheel with 200.
		Assert.Equal((200f, new Vector3(0, 0, 50)), (p.WheelR.brakeTorque, p.transform.position));
		Host.Frames(50);
		Assert.Equal(0f, p.WheelR.brakeTorque);
		p.transform.position = new Vector3(5, 0, 80);
		p.transform.eulerAngles = new Vector3(30, 0, 0);
		// A 30-degree tilt is tolerated for 25 frames and resets the bike on the 26th.
		Host.Frames(25);
		Assert.Equal(80, p.transform.position.z);
		Host.Frame();
		Assert.Equal(50, p.transform.position.z);
	}

	[Fact]
	public void CrashAbove50DownsTheRiderThenResetsAndAutoDrivesItself()
	{
		Race();
		var (p, fx) = (Player, Camera.main.audio);
		var rider = p.Anim.animation;
		// 50/3 m/s reads as speed exactly 50, which does not down the rider; 17 m/s, reading 51,
		// does.
		p.rigidbody.velocity = new Vector3(0, 0, 50 / 3f);
		Host.Frame();
		p.SendMessage("PlayerDown");
		Assert.Null(rider.playing);
		p.rigidbody.velocity = new Vector3(0, 0, 17);
		Host.Frame();
		p.transform.position = new Vector3(5, 0, 20);
		p.SendMessage("PlayerDown");
		Assert.Equal(("Crash", "crash"), (rider.playing, fx.played.Single().clip.name));
		// After 66 frames the bike is back on the z 50 waypoint and the rider is driving again.
		Host.Frames(66);
		Assert.Equal(("DriveLoop", new Vector3(0, 0, 50)), (rider.playing, p.transform.position));
		p.transform.position = new Vector3(10, 0, 60);
		p.SendMessage("Auto");
		Host.Frame();
		// Auto plays Win, sets torque 15 and turns the camera blur on.
		Assert.Equal(("Win", 15f, true), (rider.playing, p.Torque, Camera.main.GetComponent<BlurEffect>().enabled));
		// From x 10 the waypoints lie toward x 0, so the auto steering is negative.
		Assert.True(p.SteerInput < 0);
	}

	[Fact]
	public void FrontHittingTheTrackDownsTheRider()
	{
		Race();
		var front = Child(Player.gameObject, "Front").gameObject.AddComponent<FrontTrigger>();
		// 20 m/s is above the crash threshold, so the front hitting the track collider downs the
		// rider.
		Player.rigidbody.velocity = new Vector3(0, 0, 20);
		Host.Frame();
		front.SendMessage("OnTriggerEnter", GameObject.Find("Ground").collider);
		Assert.True(front.isTrue);
		Assert.Equal("Crash", Player.Anim.animation.playing);
	}

	[Fact]
	public void CheckpointsInOrderCountLapsAndWrap()
	{
		Race();
		Host.Frame();
		var gates = Player.GetComponent<CarCheckpoint>().checkPointArray;
		void Pass(int i, Collider c) => gates[i].SendMessage("OnTriggerEnter", c);
		// Passing gate 1 first, or gate 0 with an enemy, counts nothing.
		Pass(1, Player.collider);
		Pass(0, Rider("A").collider);
		Assert.Equal((0, 0), (CarCheckpoint.currentCheckpoint, CarCheckpoint.currentLap));
		Pass(0, Player.collider);
		Assert.Equal((1, 1), (Hud.myCheckpoints, Hud.myLap));
		Pass(1, Player.collider);
		Pass(2, Player.collider);
		// After the last gate the checkpoint wraps to 0 and the lap stays 1 until gate 0 is passed
		// again.
		Assert.Equal((0, 1), (Hud.myCheckpoints, Hud.myLap));
		Pass(0, Player.collider);
		Assert.Equal(2, Hud.myLap);
	}

	[Fact]
	public void HudShowsPlaceLapSpeedAndClockAndPausesTheRace()
	{
		Race();
		foreach (var r in "ABC") Rider(r.ToString()).myWayPoint = 2;
		Host.Frame(1);
		// Three enemies with waypoint 2 against the player's 0 put the player last, 4 of 4.
		Assert.Contains("4/4", Labels);
		Player.myWayPoint = 3;
		Player.rigidbody.velocity = new Vector3(0, 0, 10);
		Hud.SendMessage("Getlaps", 2);
		Host.Frame(4);
		// After four more seconds the last HUD label is empty.
		Assert.Equal("", Labels.Last());
		Host.Frame(65.5f);
		Assert.Equal(new[] { "1/4", "0", "2/4", "60", "01:05:05" }, Labels);
		Tap(Button(12));
		// Pausing stops time, pauses all audio and blurs the camera; Resume on Button(1) reverses
		// all three.
		Assert.Equal((0f, true, true), (Time.timeScale, AudioListener.pause, Camera.main.GetComponent<BlurEffect>().enabled));
		Host.Frame();
		Assert.Equal("paused", Host.Textures.Single().texture.name);
		Tap(Button(1));
		Assert.Equal((1f, false, false), (Time.timeScale, AudioListener.pause, Camera.main.GetComponent<BlurEffect>().enabled));
		var old = Player;
		(Application.platform, Hud.FinishDone) = (RuntimePlatform.Android, false);
		// Escape only counts on Android, where it ends the race and sets isDone.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.True(myPosition.isDone);
		Tap(Button(2));
		// Restart on Button(2) reloads the race, so the Player lookup finds a new bike.
		Assert.NotSame(old, Player);
		Tap(Button(12));
		Tap(Button(3));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	static void Finish(int place)
	{
		(Rider("A").myWayPoint, Rider("B").myWayPoint, Rider("C").myWayPoint, Player.myWayPoint) = (1, 5, 2, place == 2 ? 3 : 0);
		Host.Frame(5);
		Host.Frame(5);
		// Lap 5 ends the race, and the finish screen follows 2.5 s later.
		Hud.SendMessage("Getlaps", 5);
		Host.Frame(2.5f);
	}

	[Fact]
	public void FinishingSecondShowsStatsPaysOnceSubmitsTheTimeAndContinues()
	{
		(myPosition.myXp, myPosition.myMoney) = (new[] { 30, 20, 10 }, new[] { 300, 200, 100 });
		PlayerPrefs.SetInt("Credits", 100);
		PlayerPrefs.SetInt("MyScore", 2501);
		Race();
		var ads = GameObject.Find("abc").GetComponent<AdsPlugin>();
		ads.requested = 1;
		Finish(2);
		Assert.Equal("finish", Host.Textures.Single().texture.name);
		// At the finish the bike drives itself and the camera follows the leader A.
		Assert.True(Player.auto);
		Assert.Same(Rider("A").transform, Camera.main.GetComponent<SmoothFollow>().target);
		Host.Frames(61);
		Assert.Equal(new[] { "You\t\t\t\t\t00:02:05", "N0", "N2", "N4" }, Labels);
		// Second place pays myXp[1] = 20 and myMoney[1] = 200, so credits go from 100 to 300; the
		// time 2500 replaces the stored 2501.
		Assert.Equal((20, 300, 2500), (PlayerPrefs.GetInt("XP"), PlayerPrefs.GetInt("Credits"), PlayerPrefs.GetInt("MyScore")));
		Assert.Equal(2500, ads.scores.Single());
		Assert.Equal(2500, GameObject.Find("PlayServices").GetComponent<PlayServicesPlugin>().scores.Single());
		// Over the 61 frames the finish runs only once.
		Assert.Single(Host.Log, "Finish Called");
		Tap(Button(5));
		// Continue shows the requested ad, requests the next one and loads Menu.
		Assert.Equal((1, 2, "Menu"), (ads.shown, ads.requested, Application.loadedLevelName));
	}

	[Fact]
	public void FinishRestartLoadsTheRaceAgain()
	{
		Race();
		Finish(4);
		Host.Frames(61);
		var old = Player;
		Tap(Button(4));
		Assert.NotSame(old, Player);
		var scores = GameObject.Find("abc").GetComponent<AdsPlugin>().scores;
		Assert.Equal(2500, scores.Single());
		PlayerPrefs.SetInt("MyScore", 2499);
		Finish(4);
		Host.Frames(61);
		// With 2499 stored, the same 2500 time is not better and is not submitted again.
		Assert.Single(scores);
	}

	[Fact]
	public void CameraFollowsTheBikeAndOnLostTurnsToTheLeader()
	{
		Race();
		var cam = Camera.main.transform;
		Host.Frames(300);
		// After 300 frames the camera rests 10 behind and 5 above the bike at the origin, pitched
		// atan(5/10) ≈ 26.565 degrees.
		Assert.Equal((0f, -10f), (cam.position.x, cam.position.z));
		Assert.Equal(5f, cam.position.y, 3);
		Assert.Equal(26.565f, cam.eulerAngles.x, 1);
		cam.SendMessage("Lost");
		Assert.Same(Rider("A").transform, cam.GetComponent<SmoothFollow>().target);
		Assert.Equal(("Win", 15f), (Rider("A").Anim.animation.playing, Rider("A").Torque));
	}

	[Fact]
	public void TriggersTurnSlowAndStopRiders()
	{
		Race();
		var a = Rider("A");
		Host.Frame();
		Add<TriggerSpeed>("Slow").SendMessage("OnTriggerEnter", a.collider);
		Host.Frame();
		// The slow trigger leaves steer at 27 and cuts torque to 0.
		Assert.Equal((27f, 0f), (a.WheelF.steerAngle, a.WheelR.motorTorque));
		a.rigidbody.velocity = new Vector3(0, 0, 20);
		Add<backTrigger>("Stop").SendMessage("OnTriggerEnter", a.collider);
		Assert.Equal(Vector3.zero, a.rigidbody.velocity);
	}
}
