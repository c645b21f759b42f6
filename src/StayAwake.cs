using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StayAwake : MonoBehaviour
{
    public void Start()
    {
        Screen.sleepTimeout = -1;
    }

    public void Update()
    {
    }

    public void Main()
    {
    }
}
