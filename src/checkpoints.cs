/*
 * Checkpoint trigger that advances the player's shared checkpoint index when the player passes
 * through the checkpoint currently expected; triggers passed out of order are ignored. A lap is
 * counted when leaving checkpoint 0, and both values are reported to the player by message.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class checkpoints : MonoBehaviour
{
    [NonSerialized]
    public static Transform playerTransform;

    public void Start()
    {
        checkpoints.playerTransform = GameObject.Find("MotoPlayer").transform;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("Player"))
        {
            return;
        }
        if (base.transform == checkpoints.playerTransform.GetComponent<CarCheckpoint>().checkPointArray[CarCheckpoint.currentCheckpoint].transform)
        {
            // With 4 checkpoints, index 3 wraps to 0 instead of advancing, and the lap count rises
            // on the next step from 0 to 1.
            if (CarCheckpoint.currentCheckpoint + 1 < checkpoints.playerTransform.GetComponent<CarCheckpoint>().checkPointArray.Length)
            {
                if (CarCheckpoint.currentCheckpoint == 0)
                {
                    CarCheckpoint.currentLap++;
                }
                CarCheckpoint.currentCheckpoint++;
            }
            else
            {
                CarCheckpoint.currentCheckpoint = 0;
            }
            checkpoints.playerTransform.SendMessage("GetCheckpoits", CarCheckpoint.currentCheckpoint);
            checkpoints.playerTransform.SendMessage("Getlaps", CarCheckpoint.currentLap);
        }
    }

    public void Main()
    {
    }
}
