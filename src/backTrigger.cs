/*
 * Sends StopNow to any Enemy-tagged collider entering this trigger, reaching receiver methods on
 * that object's components.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class backTrigger : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Enemy")
        {
            other.SendMessage("StopNow");
        }
    }

    public void Main()
    {
    }
}
