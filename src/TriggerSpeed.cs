/*
 * When an Enemy-tagged collider enters this trigger, sends Turn with 1 and Speed with 0 to
 * receiver methods on that object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TriggerSpeed : MonoBehaviour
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
            other.SendMessage("Turn", 1);
            other.SendMessage("Speed", 0);
        }
    }

    public void Main()
    {
    }
}
