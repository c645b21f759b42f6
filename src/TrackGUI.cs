/*
 * Track selection card. At start it decides from saved XP and a saved per-track string whether its
 * track is locked. It draws the track image and prize rows, plus a lock and the XP needed when
 * locked. Selecting an unlocked card stores its XP and money arrays in myPosition and loads the
 * scene named by LoadTrack.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TrackGUI : MonoBehaviour
{
    /// <summary>
    /// Design resolution used to scale OnGUI.
    /// </summary>
    private float native_width = 1280f;

    private float native_height = 800f;

    public string TrackName = string.Empty;

    /// <summary>
    /// Total XP required to unlock this track.
    /// </summary>
    public int myXP = 0;

    private int TotalXP = 0;

    public bool locked = false;

    public bool show = false;

    public Rect TrackR = new Rect(0f, 0f, 0f, 0f);

    public Texture2D Track;

    public Rect LabelR1 = new Rect(0f, 0f, 0f, 0f);

    public Rect LabelR2 = new Rect(0f, 0f, 0f, 0f);

    public Rect LabelR3 = new Rect(0f, 0f, 0f, 0f);

    public Rect LabelR4 = new Rect(0f, 0f, 0f, 0f);

    public Rect LockR = new Rect(0f, 0f, 0f, 0f);

    public Texture2D Lock;

    public Rect PrizeR = new Rect(0f, 0f, 0f, 0f);

    public Texture2D PrizeTex;

    /// <summary>
    /// Money and XP each need at least three entries, one per prize label row.
    /// </summary>
    public int[] Money;

    public int[] XP;

    public GUISkin mySkin;

    public Rect SelectR = new Rect(0f, 0f, 0f, 0f);

    public GUIStyle SelectStyle;

    public string LoadTrack = string.Empty;

    /// <summary>
    /// Track1, or any track whose requirement the saved XP meets, is saved as Unlocked; an unset
    /// entry becomes Locked. Missing XP reads as 0, so myXP 0 unlocks. Nothing writes Locked over a
    /// stored Unlocked, so saved XP 500 against myXP 800 leaves an unlocked track unlocked.
    /// </summary>
    public void Start()
    {
        if (this.TrackName.Equals("Track1"))
        {
            PlayerPrefs.SetString(this.TrackName, "Unlocked");
        }
        this.TotalXP = PlayerPrefs.GetInt("XP");
        if (this.TotalXP >= this.myXP)
        {
            PlayerPrefs.SetString(this.TrackName, "Unlocked");
            this.locked = false;
            this.show = false;
        }
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(this.TrackName)))
        {
            PlayerPrefs.SetString(this.TrackName, "Locked");
            this.locked = true;
            this.show = true;
            return;
        }
        if (PlayerPrefs.GetString(this.TrackName).Equals("Locked"))
        {
            this.locked = true;
            this.show = true;
            return;
        }
        if (PlayerPrefs.GetString(this.TrackName).Equals("Unlocked"))
        {
            this.locked = false;
            this.show = false;
        }
    }

    public void Update()
    {
    }

    public void OnGUI()
    {
        float x = Screen.width / this.native_width;
        float y = Screen.height / this.native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(x, y, 1f));
        GUI.DrawTexture(this.TrackR, this.Track, ScaleMode.ScaleToFit, true, 0f);
        GUI.DrawTexture(this.PrizeR, this.PrizeTex, ScaleMode.ScaleToFit, true, 0f);
        GUI.Label(this.LabelR1, "$ " + this.Money[0] + "  XP: " + this.XP[0], this.mySkin.customStyles[9]);
        GUI.Label(this.LabelR2, "$ " + this.Money[1] + "  XP: " + this.XP[1], this.mySkin.customStyles[9]);
        GUI.Label(this.LabelR3, "$ " + this.Money[2] + "  XP: " + this.XP[2], this.mySkin.customStyles[9]);
        if (this.show)
        {
            GUI.DrawTexture(this.LockR, this.Lock, ScaleMode.ScaleToFit, true, 0f);
            GUI.Label(this.LabelR4, "To Unlock: \n" + this.myXP + " XP Needed", this.mySkin.customStyles[9]);
        }
        // The select button is drawn only while the lock overlay is hidden.
        if (!this.show && GUI.Button(this.SelectR, string.Empty, this.SelectStyle) && !this.locked)
        {
            Camera.main.SendMessage("Click");
            myPosition.myXp = this.XP;
            myPosition.myMoney = this.Money;
            Application.LoadLevel(this.LoadTrack);
        }
    }

    public void Main()
    {
    }
}
