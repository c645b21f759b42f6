using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean world and builds what its level holds.</summary>
public abstract partial class World
{
	protected World()
	{
		Host.Reset();
		myPosition.isDone = false;
		GUIManagerJS.instances = 0;
		GUIManagerJS.myInstance = null;
		MotoBike_01.Controls = "";
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		var go = new GameObject(name) { tag = tag };
		return go.AddComponent<T>();
	}

	protected static GUISkin Skin() => new GUISkin { customStyles = Enumerable.Range(0, 10).Select(_ => new GUIStyle()).ToArray() };

	protected static List<string> Labels => Host.Labels.Select(l => l.text).ToList();

	/// <summary>The main camera with its sound effects and blur.</summary>
	protected static AudioSource MainCamera()
	{
		var cam = Add<Camera>("Main Camera", "MainCamera").gameObject;
		var fx = cam.AddComponent<PlayFX>();
		(fx.click, fx.buy, fx.crash) = (new AudioClip("click"), new AudioClip("buy"), new AudioClip("crash"));
		cam.AddComponent<BlurEffect>().enabled = false;
		return cam.AddComponent<AudioSource>();
	}

	/// <summary>Clicks the middle of a rect given in 1280 x 800 GUI units, at the default screen size.</summary>
	protected static void Tap(Rect r)
	{
		Host.Click(r.x + r.width / 2, r.y + r.height / 2);
		Host.Frame();
	}
}
