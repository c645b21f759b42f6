/*
 * Checks the splash and menu-level components on a fresh world each time. Each test steps host
 * frames and then reads back drawn labels, the loaded level name, ad-plugin counters, music volume
 * or the screen sleep setting.
 */
using UnityEngine;
using Xunit;

public class MenuTests : World
{
	[Fact]
	public void SplashAsksForAnAdBlinksItsTextAndATouchOrClickOpensTheMenu()
	{
		var abc = new GameObject("abc").AddComponent<AdsPlugin>();
		var splash = Add<SplashScreen>("Splash");
		(splash.guiSkin, splash.abc) = (Skin(), abc.gameObject);
		// Ten frames of 0.05 s show the prompt, and after five more it is gone.
		Host.Frames(10, 0.05f);
		Assert.Equal(1, abc.requested);
		Assert.Contains("TAP SCREEN TO CONTINUE...", Labels);
		Host.Frames(5, 0.05f);
		Assert.Empty(Labels);
		// A touch in its Ended phase must not leave the splash; only the Began phase set below
		// loads Menu.
		Host.Touches.Add(new Touch(TouchPhase.Ended, default));
		Host.Frame();
		Assert.NotEqual("Menu", Application.loadedLevelName);
		Host.Touches[0] = new Touch(TouchPhase.Began, default);
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashClickOpensTheMenu()
	{
		var splash = Add<SplashScreen>("Splash");
		(splash.guiSkin, splash.abc) = (Skin(), Add<AdsPlugin>("abc").gameObject);
		Host.Click(1, 1);
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BannerShowsInMenusHidesInRacesAndAbcOutlivesLoads()
	{
		// The splash level's builder creates abc, and the final Assert.Same checks that every
		// later level load keeps that same component.
		Host.RegisterLevel("splash", () => Add<AdControl>("abc").gameObject.AddComponent<AdsPlugin>());
		Host.LoadLevel("splash");
		Host.Frame();
		var ads = GameObject.Find("abc").GetComponent<AdsPlugin>();
		Assert.True(ads.bannerShown);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Host.LoadLevel("Track2");
		Host.Frame();
		Assert.False(ads.bannerShown);
		foreach (var menu in new[] { "Menu", "Garage", "TrackSelection", "PlayerSelection" })
		{
			Host.LoadLevel(menu);
			Host.Frame();
			Assert.True(ads.bannerShown, menu);
		}
		Assert.Same(ads, GameObject.Find("abc").GetComponent<AdsPlugin>());
	}

	[Fact]
	public void MusicIsLouderInMenusAndOutlivesLoads()
	{
		Host.RegisterLevel("splash", () => Add<AudioSource>("Music").gameObject.AddComponent<MusicManager>());
		Host.LoadLevel("splash");
		Host.Frame();
		var music = GameObject.Find("Music").audio;
		// 0.3 is the volume in the menu levels, and 0.1 the volume on the NewTrack race.
		Assert.Equal(0.3f, music.volume);
		Host.LoadLevel("NewTrack");
		Host.Frame();
		Assert.Equal(0.1f, music.volume);
		foreach (var menu in new[] { "Menu", "Garage", "TrackSelection", "PlayerSelection" })
		{
			Host.LoadLevel(menu);
			Host.Frame();
			Assert.Equal(0.3f, music.volume);
		}
	}

	[Fact]
	public void StayAwakeKeepsTheScreenOn()
	{
		Add<StayAwake>("StayAwake");
		Host.Frame();
		// -1 is the value of SleepTimeout.NeverSleep, the same setting the banner test expects.
		Assert.Equal(-1, Screen.sleepTimeout);
	}
}
