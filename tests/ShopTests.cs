/*
 * Checks the shop and menu screens: ads, sound effects, bike, rider and track unlocking,
 * carousels, track buttons and the GUI manager. Tests seed PlayerPrefs and then click rects
 * through Tap. They read back stored prefs, the loaded level, played clips and which carousel item
 * is active. The Bike, Track and Items helpers build configured components so each test only sets
 * what differs.
 */
using System.Linq;
using com.example.googleplayplugin;
using UnityEngine;
using Xunit;

public class ShopTests : World
{
	[Fact]
	public void InterstitialIsLoadedThenDisplayedOnce()
	{
		Add<AdmobInterstitial>("Ads");
		Host.Frame();
		Assert.Equal(AdmobInterstitial.InterUnit_Id, playads.unitId);
		// The interstitial is displayed once; later frames with the ad loaded do not display it
		// again.
		Assert.Equal(1, playads.displayed);
		playads.loaded = true;
		Host.Frames(2);
		Assert.Equal(1, playads.displayed);
	}

	[Fact]
	public void StartAppAdIsLoadedAndShown()
	{
		Add<StartAppAd>("StartApp");
		Host.Frame();
		Assert.Equal(1, StartApp.StartAppWrapper.shown);
	}

	[Fact]
	public void SoundEffectsPlayAtTheirScale()
	{
		var audio = MainCamera();
		foreach (var fx in new[] { "Click", "Buy", "Crash" }) Camera.main.SendMessage(fx);
		// Click and buy play at full scale, crash at 0.3.
		Assert.Equal(new[] { ("click", 1f), ("buy", 1f), ("crash", 0.3f) }, audio.played.Select(p => (p.clip.name, p.scale)));
	}

	static BikeLocked Bike(string name, int price, int index, float x)
	{
		var b = Add<BikeLocked>(name);
		(b.BikeName, b.BikePrice, b.bikeIndex, b.SelectR, b.mySkin) = (name, price, index, new Rect(x, 600, 100, 50), Skin());
		(b.Lock, b.PriceTag, b.BuyStyle, b.SelectStyle) = (new Texture2D("lock"), new Texture2D("tag"), new GUIStyle(), new GUIStyle());
		return b;
	}

	[Fact]
	public void GarageSellsBikesForCreditsAndSelectsAnUnlockedOne()
	{
		PlayerPrefs.SetInt("Credits", 500);
		var audio = MainCamera();
		var credits = Add<CreditManager>("CreditManager").gameObject.AddComponent<GarageGUI>();
		credits.mySkin = Skin();
		var red = Bike("CBR_Red", 0, 3, 0);
		var r1 = Bike("R1", 500, 1, 200);
		var r2 = Bike("R2", 501, 2, 400);
		Host.Frame();
		// On the first frame a bike with no stored state is saved as "Locked".
		Assert.Equal("Locked", PlayerPrefs.GetString("R1"));
		Assert.Contains("$ 500", Labels);
		Assert.Equal(4, Host.Textures.Count);
		Tap(r2.SelectR);
		// R2 costs 501 against 500 credits, so it stays locked and only the click sound plays.
		Assert.True(r2.locked);
		Assert.Equal("click", audio.played.Last().clip.name);
		Tap(r1.SelectR);
		// R1 costs exactly the 500 held, so the purchase goes through and leaves 0 credits.
		Assert.Equal("Unlocked", PlayerPrefs.GetString("R1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Credits"));
		Assert.Equal("buy", audio.played.Last().clip.name);
		Host.Frame();
		Assert.Contains("$ 0", Labels);
		Tap(red.SelectR);
		// The free bike with index 3 is selected, stored as BikeIndex and the menu loaded.
		Assert.Equal((3, 3, "Menu"), (BikeIndex.myIndex, PlayerPrefs.GetInt("BikeIndex"), Application.loadedLevelName));
		Assert.Equal("click", audio.played.Last().clip.name);
	}

	[Fact]
	public void LockedBikeCannotBeSelected()
	{
		PlayerPrefs.SetString("R1", "Sold");
		MainCamera();
		var r1 = Bike("R1", 500, 1, 200);
		(r1.locked, r1.show) = (true, false);
		Host.Frame();
		Tap(r1.SelectR);
		// A bike marked locked loads no level when tapped, whatever its stored prefs say.
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void RidersAreBoughtAndSelected()
	{
		PlayerPrefs.SetInt("Credits", 300);
		var audio = MainCamera();
		Add<CreditManager>("CreditManager");
		var p = Add<PlayerLocked>("P2");
		(p.PlayerName, p.PlayerPrice, p.playerIndex, p.SelectR, p.mySkin) = ("Player_2", 300, 2, new Rect(0, 0, 50, 50), Skin());
		var first = Add<PlayerLocked>("P1");
		(first.PlayerName, first.SelectR, first.mySkin) = ("Player_1", new Rect(100, 0, 50, 50), Skin());
		Host.Frame();
		// P1 has no price set and starts unlocked.
		Assert.False(first.locked);
		Assert.Contains("$ 300", Labels);
		Tap(p.SelectR);
		Assert.Equal(("Unlocked", 0, "buy"), (PlayerPrefs.GetString("Player_2"), PlayerPrefs.GetInt("Credits"), audio.played.Last().clip.name));
		// A second tap on the now unlocked rider selects index 2 and returns to the menu.
		Tap(p.SelectR);
		Assert.Equal((2, 2, "Menu"), (PlayerIndex.myIndex, PlayerPrefs.GetInt("PlayerIndex"), Application.loadedLevelName));
	}

	static TrackGUI Track(string name, int xp, float x)
	{
		var t = Add<TrackGUI>(name);
		(t.TrackName, t.myXP, t.LoadTrack, t.SelectR, t.mySkin) = (name, xp, name + "Scene", new Rect(x, 0, 100, 100), Skin());
		(t.Money, t.XP, t.Lock) = (new[] { 300, 200, 100 }, new[] { 30, 20, 10 }, new Texture2D("lock"));
		return t;
	}

	[Fact]
	public void TracksUnlockWithXpAndLoadWithTheirRewards()
	{
		PlayerPrefs.SetInt("XP", 100);
		var audio = MainCamera();
		var t1 = Track("Track1", 0, 0);
		var t2 = Track("Track2", 100, 200);
		var t3 = Track("Track3", 500, 400);
		Host.Frame();
		// Each of the three tracks draws its first- and third-place rewards, 300/30 and 100/10,
		// making 6 labels.
		Assert.Equal(6, Labels.Count(l => l == "$ 300  XP: 30" || l == "$ 100  XP: 10"));
		// With 100 XP, the track needing 100 unlocks as well as the one needing 0; only the 500 XP
		// track stays locked.
		Assert.Equal(new[] { false, false, true }, new[] { t1, t2, t3 }.Select(t => t.locked));
		Assert.Contains("To Unlock: \n500 XP Needed", Labels);
		Tap(t3.SelectR);
		Assert.Equal("", Application.loadedLevelName);
		Tap(t2.SelectR);
		Assert.Equal("Track2Scene", Application.loadedLevelName);
		// Loading a track hands myPosition the track's own reward arrays, not copies.
		Assert.Same(t2.XP, myPosition.myXp);
		Assert.Same(t2.Money, myPosition.myMoney);
		// Only one click is heard, because tapping the locked track plays nothing.
		Assert.Equal("click", audio.played.Single().clip.name);
	}

	static GameObject[] Items()
	{
		var items = Enumerable.Range(0, 3).Select(i => new GameObject("item" + i)).ToArray();
		items[1].SetActive(false);
		items[2].SetActive(false);
		return items;
	}

	/// <summary>
	/// Single throws unless exactly one item is active, so every call also checks the one-active
	/// rule.
	/// </summary>
	static int Active(GameObject[] items) => items.Single(i => i.activeSelf) == items[0] ? 0 : items[1].activeSelf ? 1 : 2;

	[Fact]
	public void CarouselsKeepOneActiveAndWrap()
	{
		var bikes = Add<BikeManager>("Bikes");
		var riders = bikes.gameObject.AddComponent<PlayerManager>();
		var tracks = bikes.gameObject.AddComponent<TrackManager>();
		(bikes.BikeInUse, riders.PlayerInUse, tracks.TrackInUse) = (Items(), Items(), Items());
		Host.Frame();
		// Back from item 0 wraps to item 2.
		bikes.Back(); riders.Back(); tracks.Back();
		Assert.Equal(new[] { 2, 2, 2 }, new[] { Active(bikes.BikeInUse), Active(riders.PlayerInUse), Active(tracks.TrackInUse) });
		bikes.fwd(); riders.fwd(); tracks.fwd();
		// Two steps forward from 2 go to 0 and then 1.
		bikes.fwd(); riders.fwd(); tracks.fwd();
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Active(bikes.BikeInUse), Active(riders.PlayerInUse), Active(tracks.TrackInUse) });
	}

	[Fact]
	public void TrackButtonsLoadTheirTracksAndEscapeQuitsOnAndroid()
	{
		var rects = Enumerable.Range(0, 4).Select(i => new Rect(i * 200, 300, 100, 50)).ToArray();
		Host.RegisterLevel("Tracks", () =>
		{
			var d = Add<DemoGUI>("DemoGUI");
			(d.r1, d.r2, d.r3, d.r4) = (rects[0], rects[1], rects[2], rects[3]);
		});
		// Select is lazy, so each load and tap runs only when Assert.Equal enumerates it, in rect
		// order.
		var loaded = rects.Select(r =>
		{
			Host.LoadLevel("Tracks");
			Host.Frame();
			Tap(r);
			return Application.loadedLevelName;
		});
		Assert.Equal(new[] { "NewTrack", "Track2", "Track3", "Track4" }, loaded);
		Host.LoadLevel("Tracks");
		Host.Held.Add(KeyCode.Escape);
		Host.Frame();
		// Held Escape does nothing on the default platform and quits once the platform is Android.
		Assert.False(Host.QuitCalled);
		Application.platform = RuntimePlatform.Android;
		Host.Frame();
		Assert.True(Host.QuitCalled);
	}

	[Fact]
	public void MenuButtonsShrinkWhilePressedAndASecondManagerWarns()
	{
		var manager = Add<GUIManagerJS>("GUIManager");
		var button = new GameObject("Quick").transform;
		Assert.Same(manager, GUIManagerJS.Instance());
		Host.Frame();
		manager.ButtonDown(button);
		// Pressing shrinks the button to 0.8 and releasing restores 1.
		Assert.Equal(0.8f, button.localScale.x, 3);
		manager.ButtonUp(button);
		Assert.Equal(1f, button.localScale.x, 3);
		Add<GUIManagerJS>("Another");
		Host.Frame();
		// A second manager logs the warning, and Instance still returns the first.
		Assert.Contains("Warning: There are more than one GUIManager at the level", Host.Log);
		Assert.Same(manager, GUIManagerJS.Instance());
	}
}
