/*
 * Draws a test menu with four buttons scaled from a 1280x800 layout; each button loads one track
 * scene. On Android the Escape key, which is the back button there, quits the app.
 */
using UnityEngine;

public class DemoGUI : MonoBehaviour {

	public float native_width = 1280;
	public float native_height = 800;
	public Rect r1;
	public Rect r2;
	public Rect r3;
	public Rect r4;
	public Rect r5;
	public Rect r6;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
			Application.Quit();
	}
	
	void OnGUI()
	{
		// For example, an 800x480 screen gives rx 0.625 and ry 0.6, so layouts stretch unevenly on
		// other aspect ratios.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS( new Vector3(0,0,0),
              Quaternion.identity,
              new Vector3(rx, ry, 1));
		// GUI.Button returns true in the pass where the click is released, and that pass loads the
		// scene.
		if(GUI.Button(r1,"Track # 1"))
			Application.LoadLevel("NewTrack");
		if(GUI.Button(r2,"Track # 2"))
			Application.LoadLevel("Track2");
		if(GUI.Button(r3,"Track # 3"))
			Application.LoadLevel("Track3");
		if(GUI.Button(r4,"Track # 4"))
			Application.LoadLevel("Track4");
	}
}
