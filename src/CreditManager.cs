using UnityEngine;

/// <summary>
/// Pushes saved credits into GarageGUI each frame; UpdateCredits rereads them after a purchase.
/// </summary>
public class CreditManager : MonoBehaviour {

	public int TotalCredit;
	// Use this for initialization
	void Start ()
	{
		TotalCredit = PlayerPrefs.GetInt( "Credits" );
	}
	
	// Update is called once per frame
	void Update ()
	{
		GarageGUI.myCredits = TotalCredit;
	}
	
	public void UpdateCredits()
	{
		TotalCredit = PlayerPrefs.GetInt("Credits");
		GarageGUI.myCredits = TotalCredit;
	}
}
