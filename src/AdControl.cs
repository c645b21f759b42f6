/*
 * Keeps the screen awake and sends Show to this object's other components in menu scenes, and Hide
 * in every other scene. It does this in Awake and again every frame, and it survives scene loads
 * through DontDestroyOnLoad.
 */
using UnityEngine;

public class AdControl : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The check is repeated every frame, so after a scene change the object switches state
		// within one frame.
		if(Application.loadedLevelName == "splash" || Application.loadedLevelName == "Menu" ||
		Application.loadedLevelName == "Garage" || Application.loadedLevelName == "TrackSelection" ||
		Application.loadedLevelName == "PlayerSelection")
			gameObject.SendMessage("Show");
		else
			gameObject.SendMessage("Hide");
	}
	void Awake()
	{
		if(Application.loadedLevelName == "splash" || Application.loadedLevelName == "Menu" ||
		Application.loadedLevelName == "Garage" || Application.loadedLevelName == "TrackSelection"  ||
		Application.loadedLevelName == "PlayerSelection")
			gameObject.SendMessage("Show");
		else
			gameObject.SendMessage("Hide");
		// Without this the component would be destroyed with the first scene and the state would
		// stop updating.
		DontDestroyOnLoad(transform.gameObject);
	}
}
