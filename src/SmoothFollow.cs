/*
 * Camera follower. Each LateUpdate it places the camera distance units behind the target's
 * heading, at the target's height plus height, easing both the angle and the height toward those
 * values, then looks at the target. Lost retargets to the object found by name in Start and sends
 * it Win.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public GameObject Bike;

    public Transform target;

    public float distance = 10f;

    public float height = 5f;

    public float heightDamping = 2f;

    public float rotationDamping = 3f;

    public void Start()
    {
        this.Bike = GameObject.Find("MotoEnemy_A");
    }

    public void LateUpdate()
    {
        if (!this.target)
        {
            return;
        }
        float targetAngle = this.target.eulerAngles.y;
        float targetHeight = this.target.position.y + this.height;
        float currentAngle = base.transform.eulerAngles.y;
        float currentHeight = base.transform.position.y;
        // Damping times deltaTime is the lerp fraction: rotationDamping 3 at 60 fps closes about
        // 5% of the remaining angle each frame.
        currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, this.rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, targetHeight, this.heightDamping * Time.deltaTime);
        Quaternion rotation = Quaternion.Euler(0f, currentAngle, 0f);
        base.transform.position = this.target.position;
        base.transform.position -= rotation * Vector3.forward * this.distance;
        Vector3 position = base.transform.position;
        position.y = currentHeight;
        base.transform.position = position;
        base.transform.LookAt(this.target);
    }

    public void Lost()
    {
        this.target = this.Bike.transform;
        this.Bike.SendMessage("Win");
    }

    public void Main()
    {
    }
}
