/*
 * Sets the device screen to never sleep once this component starts.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StayAwake : MonoBehaviour
{
    public void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void Update()
    {
    }

    public void Main()
    {
    }
}
