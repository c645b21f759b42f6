/*
 * Plays the mount animation on start, then after 3.5 seconds queues cross-fades into the drive
 * start and then the looping drive animation.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StartAnim : MonoBehaviour
{
    public void Start()
    {
        this.StartCoroutine(this.PlayAnim());
    }

    public void Update()
    {
    }

    public IEnumerator PlayAnim()
    {
        base.gameObject.animation.Play("MountBike");
        yield return new WaitForSeconds(3.5f);
        base.gameObject.animation.CrossFadeQueued("DriveStart");
        base.gameObject.animation.CrossFadeQueued("DriveLoop");
    }

    public void Main()
    {
    }
}
