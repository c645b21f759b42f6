/*
 * Keeps one GUIManagerJS reachable through a static reference and gives press feedback on buttons
 * by scaling them. The first instance to start stores itself; later ones only log a warning.
 * Instance() falls back to a scene search if no reference is set yet.
 */
using UnityEngine;


	public class GUIManagerJS : MonoBehaviour {
	
	public static GUIManagerJS myInstance;
	public static int instances = 0;
	bool canClick = true;
	
	public static GUIManagerJS Instance()
	{
			// Before any Start runs, this search finds whichever instance the scene returns first.
			if (myInstance == null)
			myInstance = GameObject.FindObjectOfType(typeof(GUIManagerJS)) as GUIManagerJS;
	
			return myInstance;
	}
	
	// Use this for initialization
	void Start ()
	{
		instances++;
			// The counter is static and never reset, so it keeps counting across scene loads.
			if(instances > 1)
			{
				Debug.Log("Warning: There are more than one GUIManager at the level");
			}
			else
				myInstance = this;
	
		}
	
			public void  ButtonUp (Transform button)
			{
				if (! canClick)
					return ;
				Vector3 localScale = button.transform.localScale;
				// 1.25 exactly undoes the 0.8 applied in ButtonDown (0.8 * 1.25 = 1), so a press
				// and release restore the original size.
				button.transform.localScale = localScale * 1.25f;
				string buttonName = button.name;
				//Quick button
				if(buttonName=="Quick")
					{}
			}
			
			public void  ButtonDown (Transform button)
			{
				if (!canClick)
					return ;
				Vector3 localScale = button.transform.localScale;
				button.transform.localScale = localScale * 0.8f;
			}

}
