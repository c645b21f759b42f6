/*
 * Creates an Android Java plugin object when the component wakes and asks it to load an
 * interstitial ad for a fixed unit id. Each frame it then polls the object and shows the ad once
 * it reports loaded.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AdmobInterstitial : MonoBehaviour
{
    [NonSerialized]
    private static AdmobInterstitial s_Controller;

    [NonSerialized]
    private static AndroidJavaObject jo;

    [NonSerialized]
    private static int iTime;

    public bool bol_ = true;

    [NonSerialized]
    public static string InterUnit_Id = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    public void Awake()
    {
        AdmobInterstitial.s_Controller = this;
        AdmobInterstitial.jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
        AdmobInterstitial.jo.Call("playintads", AdmobInterstitial.InterUnit_Id);
    }

    public void Update()
    {
        if (AdmobInterstitial.jo.Call<bool>("isInterstitialLoaded") && this.bol_)
        {
            // Cleared before display, so each instance shows the ad once.
            this.bol_ = false;
            AdmobInterstitial.jo.Call("displayInterstitial");
        }
    }
}
