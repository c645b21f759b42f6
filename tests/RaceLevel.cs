/*
 * Builds the race level shared by the race tests. It holds a track collider, three waypoints, the
 * player bike with its HUD and checkpoint counter, three enemy riders and a following camera. The
 * ad and play-services objects are made beforehand and marked to survive loads. Race registers the
 * builder under "Race" and loads it. The static lookups find objects by name, so they work only
 * after that load and return the newest objects after a reload.
 */
using System.Linq;
using UnityEngine;

/// <summary>What a race level holds, as its level file sets it; abc and PlayServices are kept from earlier levels.</summary>
public abstract partial class World
{
	protected static MotoBike_01 Player => GameObject.Find("MotoPlayer").GetComponent<MotoBike_01>();
	protected static myPosition Hud => GameObject.Find("MotoPlayer").GetComponent<myPosition>();
	protected static AI_Bike Rider(string letter) => GameObject.Find("MotoEnemy_" + letter).GetComponent<AI_Bike>();
	/// <summary>
	/// Buttons sit in a row at y 700, 100 apart and 90 square; Button(12) at x 1200 is the pause
	/// button.
	/// </summary>
	protected static Rect Button(int i) => new Rect(100 * i, 700, 90, 90);

	protected static void Race()
	{
		// Both objects are created before the level loads and kept through loads, as when they
		// arrive from the splash.
		foreach (var kept in new[] { Add<AdsPlugin>("abc").gameObject, Add<PlayServicesPlugin>("PlayServices").gameObject })
			Object.DontDestroyOnLoad(kept);
		Host.RegisterLevel("Race", () =>
		{
			var ground = Add<Collider>("Ground", "Track");
			var waypoints = new GameObject("Waypoints").transform;
			// Waypoints lie at z 50, 100 and 150 on the track, and the tests use z 50 as the reset
			// point.
			foreach (var z in new[] { 50, 100, 150 }) Child(waypoints.gameObject, "W" + z).position = new Vector3(0, 0, z);
			var player = Bike<MotoBike_01>("MotoPlayer", "Player", ground);
			// The HUD gets three Bikes slots, one per enemy, and six names.
			var hud = player.gameObject.AddComponent<myPosition>();
			(hud.mySkin, hud.Bikes, hud.Names) = (Skin(), new GameObject[3], new[] { "N0", "N1", "N2", "N3", "N4", "N5" });
			(hud.PauseButtonR, hud.ResumeR, hud.Restart2R, hud.MainMenuR, hud.RestartR, hud.ContinueR) =
				(Button(12), Button(1), Button(2), Button(3), Button(4), Button(5));
			(hud.Pos1R, hud.Pos2R, hud.Pos3R, hud.Pos4R) = (new Rect(0, 100, 9, 9), new Rect(0, 200, 9, 9), new Rect(0, 300, 9, 9), new Rect(0, 400, 9, 9));
			(hud.FinishTex, hud.StatsTex, hud.PausedTex) = (new Texture2D("finish"), new Texture2D("stats"), new Texture2D("paused"));
			var laps = player.gameObject.AddComponent<CarCheckpoint>();
			// Three gate colliders, each with a checkpoints component, handed to CarCheckpoint in
			// index order.
			laps.checkPointArray = Enumerable.Range(0, 3).Select(i => Add<Collider>("Checkpoint" + i).gameObject.AddComponent<checkpoints>().transform).ToArray();
			foreach (var letter in "ABC") Bike<AI_Bike>("MotoEnemy_" + letter, "Enemy", ground);
			// An empty object that the countdown test finds by name to check when the touch
			// buttons are shown.
			new GameObject("GUIButtons");
			MainCamera().gameObject.AddComponent<SmoothFollow>().target = player.transform;
		});
		Host.LoadLevel("Race");
	}

	protected static Transform Child(GameObject parent, string name)
	{
		var t = new GameObject(name).transform;
		t.parent = parent.transform;
		return t;
	}

	/// <summary>
	/// The player and enemy types share these field names but no common type is used, so they are
	/// set through dynamic; a type missing one fails at run time with a binder exception.
	/// </summary>
	static T Bike<T>(string name, string tag, Collider ground) where T : MonoBehaviour, new()
	{
		var go = Add<Rigidbody>(name, tag).gameObject;
		go.AddComponent<AudioSource>();
		go.AddComponent<Collider>();
		dynamic bike = go.AddComponent<T>();
		(bike.CoM, bike.WFmesh, bike.WRmesh, bike.Acts) = (Child(go, "CoM"), Child(go, "WF"), Child(go, "WR"), new[] { "Win" });
		bike.Anim = Child(go, "Rider").gameObject;
		bike.Anim.AddComponent<Animation>();
		bike.WheelF = Child(go, "WheelF").gameObject.AddComponent<WheelCollider>();
		bike.WheelR = Child(go, "WheelR").gameObject.AddComponent<WheelCollider>();
		// Both wheels stand on the track; tests set ground to null to put a bike in the air.
		bike.WheelF.ground = bike.WheelR.ground = ground;
		return (T)bike;
	}
}
