/*
 * Shows one bike's specs in the garage with lock, price and buy or select buttons. Lock state is
 * kept in PlayerPrefs under the bike's name, and credits under "Credits". Buying deducts the
 * price, unlocks the bike and refreshes the CreditManager. Selecting stores the bike index and
 * loads the Menu scene.
 */
using UnityEngine;

public class BikeLocked : MonoBehaviour
{
	public string BikeName = string.Empty;
	public int BikePrice;
	public int bikeIndex;
	public bool locked;
	public Rect SpecsR;
	public Texture2D Specs;
	public bool show;
	public Rect SelectR;
	public GUIStyle SelectStyle;
	public GUIStyle BuyStyle;
	public Rect LockR;	
	public Texture2D Lock;
	public Rect PriceTagR;
	public Texture2D PriceTag;
	float native_width = 1280;
	float native_height = 800;
	public Rect PriceR;
	public GUISkin mySkin;
	public long TotalCredits;
	public GameObject creditManager;

	// Use this for initialization
	void Start ()
	{
		creditManager = GameObject.Find( "CreditManager" );
		// Credits are read once here; TotalCredits does not change after later purchases.
		TotalCredits = PlayerPrefs.GetInt("Credits");
		// This name is forced to Unlocked every time, so the first bike is always selectable.
		if(BikeName == "CBR_Red")
			PlayerPrefs.SetString(BikeName,"Unlocked");
		// A missing key means the bike has never been seen; it is saved as Locked.
		if(string.IsNullOrEmpty(PlayerPrefs.GetString(BikeName)))
			{
				PlayerPrefs.SetString(BikeName,"Locked");
				locked = true;
				show = true;
			}
			else if(PlayerPrefs.GetString(BikeName) == "Locked")
				{
				locked= true;
				show = true;
				}
				else if(PlayerPrefs.GetString(BikeName) == "Unlocked")
					{
						locked = false;
						show = false;
					}
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnGUI()
	{
	
				  // Compute a scaling value based on the current vs. native resolution
		float rx = Screen.width / native_width;
		// GUI rects are authored for 1280x800 and scaled, so on 1920x1200 both factors are 1.5,
		// and on 1280x720 rx is 1 and ry is 0.9.
		float ry = Screen.height / native_height;
		
		// Translate to the top left corner
		GUI.matrix = Matrix4x4.TRS( new Vector3(0,0,0),
              Quaternion.identity,
              new Vector3(rx, ry, 1));
		GUI.DrawTexture(SpecsR,Specs,ScaleMode.ScaleToFit,true,0);
		if(show)
		{
			
			GUI.DrawTexture(LockR,Lock,ScaleMode.ScaleToFit,true,0);
			
			GUI.DrawTexture(PriceTagR,PriceTag,ScaleMode.ScaleToFit,true,0);
			
			GUI.Label(PriceR,"$ " + BikePrice.ToString(),mySkin.customStyles[7]);			
		
			// The buy and select buttons share SelectR and only one draws at a time, depending on
			// show.
			if(GUI.Button(SelectR,"",BuyStyle))
			{
			
				// Buying needs credits at least equal to the price; otherwise the button only
				// plays a click.
				if(TotalCredits>=BikePrice && locked)
				{
					
					Camera.main.SendMessage("Buy");
					PlayerPrefs.SetString(BikeName,"Unlocked");
					PlayerPrefs.SetInt("Credits",( int )( TotalCredits - BikePrice ));
					locked = false;
					creditManager.GetComponent<CreditManager>().UpdateCredits();
					// Clearing show here lets the select button below draw in this same OnGUI
					// pass.
					show = false;
				}
				else 
					Camera.main.SendMessage("Click");
				
			}
			
		}
				
		if(!show)
		{
			if(GUI.Button(SelectR,"",SelectStyle) && !locked)
			{
				Camera.main.SendMessage("Click");
				BikeIndex.myIndex = bikeIndex;
				// The index goes both to the static BikeIndex.myIndex and to PlayerPrefs, so it is
				// read in this session and after restarts.
				PlayerPrefs.SetInt("BikeIndex",bikeIndex);
				Application.LoadLevel("Menu");
				
			}
			
		}
	}
}
