using UnityEngine;

/// <summary>
/// Garage header: shows the credits that CreditManager pushes into myCredits.
/// </summary>
public class GarageGUI : MonoBehaviour {

	public static int myCredits;
	public Rect CreditsR;
	public GUISkin mySkin;
	float native_width = 1280;
	float native_height = 800;

	void OnGUI()
	{
		// Rects are in 1280x800 design units.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS( new Vector3(0,0,0),
              Quaternion.identity,
              new Vector3(rx, ry, 1));
		GUI.Label(CreditsR,"$ " + myCredits.ToString(),mySkin.customStyles[0]);
	}
}
