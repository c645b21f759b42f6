// Plays the host's part for the first level, "splash": builds what the level holds, runs about a
// second of frames, taps the screen and shows the level that loads next.
using System;
using System.Linq;
using UnityEngine;

Host.RegisterLevel("splash", () =>
{
	var abc = new GameObject("abc");
	abc.AddComponent<AdControl>();
	var ads = abc.AddComponent<AdsPlugin>();
	new GameObject("Music").AddComponent<AudioSource>().gameObject.AddComponent<MusicManager>();
	new GameObject("StayAwake").AddComponent<StayAwake>();
	var splash = new GameObject("SplashScreen").AddComponent<SplashScreen>();
	splash.background = new Texture2D("background");
	splash.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
	splash.abc = abc;
});
Host.LoadLevel("splash");

void Show(string when)
{
	var drew = Host.Textures.Select(t => "texture " + t.texture.name).Concat(Host.Labels.Select(l => "label \"" + l.text + "\""));
	Console.WriteLine($"{when} level {Application.loadedLevelName}: drew [{string.Join(", ", drew)}], " +
		$"banner {(GameObject.Find("abc").GetComponent<AdsPlugin>().bannerShown ? "shown" : "hidden")}, " +
		$"music volume {GameObject.Find("Music").audio.volume}");
}

for (int i = 1; i <= 50; i++)
{
	Host.Frame(0.02f);
	if (i % 10 == 0) Show($"t={Time.time:0.00}s");
}
Console.WriteLine("tap");
Host.Click(640, 400);
Host.Frames(2);
Show("after the tap:");
