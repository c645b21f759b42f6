/*
 * Loads an ad through the ad wrapper and shows it at once when the component starts.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StartAppAd : MonoBehaviour
{
    public void Start()
    {
        StartApp.StartAppWrapper.loadAd();
        StartApp.StartAppWrapper.showAd();
    }

    public void Update()
    {
    }

    public void Main()
    {
    }
}
