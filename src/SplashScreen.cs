/*
 * Splash screen that requests an interstitial through another object's message on Awake. It draws
 * a background with blinking prompt text and loads the Menu scene on any touch or left click.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SplashScreen : MonoBehaviour
{
    public float native_width = 1280f;

    public float native_height = 800f;

    public Texture2D background;

    /// <summary>
    /// The left edge is 183 units in from the right of the 1280-wide design space, so the 250-wide
    /// rect runs past that edge.
    /// </summary>
    public Rect r1 = new Rect(1280f - 183f, 26f, 250f, 50f);

    public GUISkin guiSkin;

    public GameObject PlayServices;

    public string textOnScreen = "TAP SCREEN TO CONTINUE...";

    public GameObject abc;

    public void Awake()
    {
        this.abc.SendMessage("RequestInterstitial");
    }

    public void Start()
    {
    }

    public void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            // Any touch that is not ending or cancelled loads Menu, so a new touch loads it on its
            // first frame.
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                Application.LoadLevel("Menu");
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("Menu");
            Debug.Log("Sam");
        }
    }

    public void OnGUI()
    {
        float x = Screen.width / this.native_width;
        float y = Screen.height / this.native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(x, y, 1f));
        GUI.DrawTexture(new Rect(0f, 0f, this.native_width, this.native_height), this.background, ScaleMode.ScaleToFit, true, 0f);
        // The text shows for the first 0.7 s of every second, which makes it blink.
        if (Time.time % 1f < 0.7f)
        {
            GUI.Label(this.r1, this.textOnScreen, this.guiSkin.customStyles[2]);
        }
    }

    public void Main()
    {
    }
}
