// Stand-ins for the game's plugins: the Android Java bridge with the Java ad plugin behind it, the
// StartApp ad SDK, the ads plugin on the "abc" object, the play-services plugin and Unity's blur
// image effect. No ad is fetched or shown and no score leaves the machine: each keeps what it was
// told and logs it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine
{
	/// <summary>The Java bridge: makes the stand-in class whose full name is the Java class name.</summary>
	public class AndroidJavaObject
	{
		readonly object target;

		public AndroidJavaObject(string className, params object[] args)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
			target = Activator.CreateInstance(type, args);
		}

		public void Call(string methodName, params object[] args) => Call<object>(methodName, args);
		public T Call<T>(string methodName, params object[] args) => (T)target.GetType().GetMethod(methodName).Invoke(target, args);
	}
}

namespace com.example.googleplayplugin
{
	/// <summary>The Java interstitial ad plugin: a load is ready at once; a display uses it up.</summary>
	public class playads
	{
		public static string unitId;
		public static bool loaded;
		public static int displayed;

		internal static void Reset() { unitId = null; loaded = false; displayed = 0; }

		public void playintads(string id)
		{
			unitId = id;
			loaded = true;
			Debug.Log("playads: interstitial loaded for " + id);
		}

		public bool isInterstitialLoaded() => loaded;

		public void displayInterstitial()
		{
			if (!loaded) return;
			loaded = false;
			displayed++;
			Debug.Log("playads: interstitial displayed");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static bool loaded;
		public static int shown;

		internal static void Reset() { loaded = false; shown = 0; }

		public static void loadAd()
		{
			loaded = true;
			Debug.Log("StartApp: ad loaded");
		}

		/// <summary>Shows only a loaded ad.</summary>
		public static void showAd()
		{
			if (!loaded) return;
			loaded = false;
			shown++;
			Debug.Log("StartApp: ad shown");
		}
	}
}

/// <summary>The ads plugin on the "abc" object: banner, interstitials and score submission.</summary>
public class AdsPlugin : MonoBehaviour
{
	public bool bannerShown;
	public int requested, shown;
	public readonly List<long> scores = new List<long>();

	void Show()
	{
		if (!bannerShown) Debug.Log("Ads: banner shown");
		bannerShown = true;
	}

	void Hide()
	{
		if (bannerShown) Debug.Log("Ads: banner hidden");
		bannerShown = false;
	}

	void RequestInterstitial()
	{
		requested++;
		Debug.Log("Ads: interstitial requested");
	}

	/// <summary>Shows only a requested interstitial.</summary>
	void ShowInterstitial()
	{
		if (requested == shown) return;
		shown++;
		Debug.Log("Ads: interstitial shown");
	}

	void submit_scores(long score)
	{
		scores.Add(score);
		Debug.Log("Ads: score submitted " + score);
	}
}

/// <summary>The play-services plugin on the "PlayServices" object; it keeps itself across levels.</summary>
public class PlayServicesPlugin : MonoBehaviour
{
	public readonly List<long> scores = new List<long>();

	void Awake() => DontDestroyOnLoad(this);

	void SubmitScores(long score)
	{
		scores.Add(score);
		Debug.Log("PlayServices: score submitted " + score);
	}
}

/// <summary>Unity's blur image effect on the camera; the game only switches it on and off.</summary>
public class BlurEffect : MonoBehaviour { }
