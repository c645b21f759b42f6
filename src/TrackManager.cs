/*
 * Cycles through a set of track objects: fwd and Back hide the current one and show the next or
 * previous, wrapping at both ends.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TrackManager : MonoBehaviour
{
    public GameObject[] TrackInUse;

    public int TrackToSelect;

    public void Start()
    {
        // Starts at index 0, so the first entry is the one that fwd or Back hides first.
        this.TrackToSelect = 0;
    }

    public void Update()
    {
    }

    /// <summary>
    /// With 3 tracks, fwd from index 2 wraps to 0, and Back from 0 wraps to 2.
    /// </summary>
    public void fwd()
    {
        this.TrackInUse[this.TrackToSelect].SetActive(false);
        if (this.TrackToSelect < this.TrackInUse.Length - 1)
        {
            this.TrackToSelect++;
        }
        else if (this.TrackToSelect == this.TrackInUse.Length - 1)
        {
            this.TrackToSelect = 0;
        }
        this.TrackInUse[this.TrackToSelect].SetActive(true);
    }

    public void Back()
    {
        this.TrackInUse[this.TrackToSelect].SetActive(false);
        if (this.TrackToSelect > 0)
        {
            this.TrackToSelect--;
        }
        else if (this.TrackToSelect == 0)
        {
            this.TrackToSelect = this.TrackInUse.Length - 1;
        }
        this.TrackInUse[this.TrackToSelect].SetActive(true);
    }

    public void Main()
    {
    }
}
