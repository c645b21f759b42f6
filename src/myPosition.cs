/*
 * Tracks the player's race place against three AI bikes, runs the race timer and lap finish, and
 * draws the HUD, pause menu and results screen with Unity's immediate-mode GUI. Update ranks the
 * player by comparing waypoint counters, formats elapsed time once the delayed startTime coroutine
 * sets start, and starts Finish and AddPoints when myLap reaches 5. OnGUI picks what to draw from
 * show, showPause and FinishDone, which the pause button, the Android back key and Finish set.
 * AddPoints stores best time, XP and credits in PlayerPrefs and sends the time to abc and
 * PlayServices.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class myPosition:MonoBehaviour
{
	public int Position;
	public int myLap;
	public int myCheckpoints;
	/// <summary>
	/// Must already hold at least three slots before Start, which fills indices 0 to 2 with the
	/// enemy bikes found by name.
	/// </summary>
	public GameObject[] Bikes;
	
	public int Bike1Dist;
	public int Bike2Dist;
	public int Bike3Dist;
	public int myBikeDist;
	
	/// <summary>
	/// Every Rect in this class is laid out in this 1280x800 virtual space, and OnGUI scales it to
	/// the real screen.
	/// </summary>
	private float native_width=1280;
	private float native_height=800;
	public Rect r1 = new Rect(0,0,0,0);
	public Rect r2 = new Rect(0,0,0,0);
	public Rect r3 = new Rect(0,0,0,0);
	public Rect r4 = new Rect(0,0,0,0);
	public Rect r5 = new Rect(0,0,0,0);
	public GUISkin mySkin;
	public string[] Names;
	
	public Texture2D PosTex;
	public Rect PosR = new Rect(0,0,0,0);
	public Texture2D LapsTex;
	public Rect LapsR = new Rect(0,0,0,0);
	public Texture2D Speedometer; 
	  
	public Rect SMR = new Rect(0,0,0,0);
	
	public GUIStyle PauseStyle; 
	public Rect PauseButtonR = new Rect(0,0,0,0); 
	
	public bool show = true;
	public float timecount;
	private float starttime;
	/// <summary>
	/// Keeps the last formatted time after the timer stops, so the results screen shows the final
	/// race time.
	/// </summary>
	string timeCounter = string.Empty;
	public long TimeMiliSec;
	
	public bool start;

	public Texture2D FinishTex;
	public Rect FinishR = new Rect(0,0,0,0);
	
	
	public bool FinishDone;
	[System.NonSerialized]
	public static bool isDone;
	public Rect StatsR = new Rect(0,0,0,0);
	public Texture2D StatsTex;

	public Rect Pos1R = new Rect(0,0,0,0);
	public Rect Pos2R = new Rect(0,0,0,0);
	public Rect Pos3R = new Rect(0,0,0,0);
	public Rect Pos4R = new Rect(0,0,0,0);
	
	public Rect myRect = new Rect(0,0,0,0);
	
    public Rect SpeedR = new Rect(0,0,0,0);

	public Texture2D SpeedTex;
	
	public Rect RestartR = new Rect(0,0,0,0);
	public GUIStyle RestartStyle;
	
	public Rect ContinueR = new Rect(0,0,0,0);
	public GUIStyle ContinueStyle;
	
    public Texture2D PausedTex;
	 
	public bool showPause;
	public Rect ResumeR = new Rect(0,0,0,0);
	public GUIStyle ResumeStyle;
	public Rect Restart2R = new Rect(0,0,0,0);
	public GUIStyle Restart2Style;
	public Rect MainMenuR = new Rect(0,0,0,0);
	public GUIStyle MainMenuStyle;
	public Rect QuitR = new Rect(0,0,0,0);
	public GUIStyle QuitStyle;
	
	public int TotalMoney;
    public int TotalXP;
	[System.NonSerialized]
	public static int[] myXp;
	[System.NonSerialized]
	public static int[] myMoney;
	/// <summary>
	/// Cleared by AddPoints, so the finish block in Update runs in only one frame.
	/// </summary>
	public bool once = true;
	public GameObject PlayServices;
	
	  public GameObject fb_obj;
  public GUIStyle fb;
  private Rect fbR = new Rect(499.9f,545.3f,256.2f,103.7f);
  public GameObject abc;
  
	public void Start()
	{
		
		abc=GameObject.Find("abc");
		PlayServices=GameObject.Find("PlayServices");
		Bikes[0] = GameObject.Find("MotoEnemy_A");
		Bikes[1] = GameObject.Find("MotoEnemy_B");
		Bikes[2] = GameObject.Find("MotoEnemy_C");
		
		TotalXP = PlayerPrefs.GetInt("XP");
        TotalMoney = PlayerPrefs.GetInt("Credits");
		
		// The race clock starts four seconds after Start, which leaves room for the start
		// countdown.
		StartCoroutine(startTime());
		isDone = false;
		FinishDone = false;
		

	}
	
	
	public void Update()
	{
		// The Android back key repeats the pause button's steps, but is ignored once the race is
		// finished.
		if(Application.platform==RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape)&&!FinishDone)
			{
				Camera.main.SendMessage("Click");
				AudioListener.pause=true;
				isDone = true;
				Time.timeScale=0;
				Camera.main.GetComponent<BlurEffect>().enabled=true;
				showPause=true;
			    show=false;
			}
		}
		
		Bike1Dist = Bikes[0].GetComponent<AI_Bike>().myWayPoint;
		Bike2Dist = Bikes[1].GetComponent<AI_Bike>().myWayPoint;
		Bike3Dist = Bikes[2].GetComponent<AI_Bike>().myWayPoint;
		myBikeDist = gameObject.GetComponent<MotoBike_01>().myWayPoint;
		
		// Places are only recalculated before lap 5, so the place at the finish stays fixed for
		// rewards and results.
		if(myLap<5)
		{
		// Counts the bikes with fewer and more waypoints than the player; on any tie neither count
		// pattern matches and Position keeps its previous value.
		int ahead = (myBikeDist>Bike1Dist?1:0)+(myBikeDist>Bike2Dist?1:0)+(myBikeDist>Bike3Dist?1:0);
		int behind = (myBikeDist<Bike1Dist?1:0)+(myBikeDist<Bike2Dist?1:0)+(myBikeDist<Bike3Dist?1:0);
		if(ahead==1 && behind==2)
			Position=3;
		if(ahead==2 && behind==1)
			Position=2;
		if(myBikeDist>Bike1Dist && myBikeDist>Bike2Dist && myBikeDist>Bike3Dist)
			Position=1;
		if(myBikeDist<Bike3Dist && myBikeDist<Bike2Dist && myBikeDist<Bike1Dist)
			Position=4;
		}
		

		if(Position==1)
			myRect = Pos1R;
		if(Position==2)
			myRect = Pos2R;
		if(Position==3)
			myRect = Pos3R;
		if(Position==4)
			myRect = Pos4R;
		
		// Example trace: timecount 75.37 gives minutes 1, seconds 15, tenths 3, so "01:15:03", and
		// TimeMiliSec 75370.
		if(start)
		{
			timecount = Time.time - starttime;
			int minutes = (int)Mathf.Floor(timecount / 60);
			int seconds = (int)(timecount % 60);
			int fraction = (int)((timecount * 10) % 10);
			TimeMiliSec=(long)(timecount*1000);
			timeCounter = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
		}
		// show is cleared each frame from lap 5, and OnGUI then shows the finish banner until
		// Finish sets FinishDone.
		if(myLap==5)
		{
			show=false;
			if(once)
			{
			StartCoroutine(Finish());
			AddPoints();
			gameObject.SendMessage("Auto");
			}
		}
	}
	
	public void OnGUI()
	{
		// Example: a 1920x1200 screen gives rx = ry = 1.5, so a Rect at x 100 draws at pixel 150.
		float rx = Screen.width /native_width;
		float ry = Screen.height /native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0,0,0), 
                                    Quaternion.identity, new Vector3 (rx,ry,1));
		
		if(show)
		{
		GUI.DrawTexture(PosR,PosTex,ScaleMode.ScaleToFit,true);
		GUI.Label(r1,Position.ToString()+"/4",mySkin.customStyles[2]);
		
		GUI.DrawTexture(LapsR,LapsTex,ScaleMode.ScaleToFit,true);
		GUI.Label(r2,myCheckpoints.ToString(),mySkin.customStyles[3]);
		GUI.Label(r3,myLap.ToString()+"/4",mySkin.customStyles[4]);
		
		
		GUI.DrawTexture(SMR,Speedometer,ScaleMode.ScaleToFit,true);
        GUI.DrawTexture(SpeedR,SpeedTex,ScaleMode.ScaleToFit,true);
		int speed = (int)(MotoBike_01.mySpeed*2);
		GUI.Label(r4,speed.ToString(),mySkin.customStyles[2]);
		
		
		// Pausing sets timeScale to 0, which freezes Time-based movement, and blurs the main
		// camera behind the menu.
		if(GUI.Button(PauseButtonR,string.Empty,PauseStyle))
		{	Camera.main.SendMessage("Click");
			AudioListener.pause=true;
			isDone = true;
			Time.timeScale=0;
			Camera.main.GetComponent<BlurEffect>().enabled=true;
			showPause=true;
			show=false;
		}
		
		GUI.Label(r5,timeCounter,mySkin.customStyles[5]);
		}
		
		// Resume undoes each pause step; the restart and menu buttons restore timeScale first,
		// since it would otherwise stay 0 in the loaded scene.
		if(showPause)
		{
			GUI.DrawTexture(StatsR,PausedTex,ScaleMode.ScaleToFit,true);
			if(GUI.Button(ResumeR,string.Empty,ResumeStyle))
			{	
				AudioListener.pause=false;
				Camera.main.SendMessage("Click");
				Time.timeScale=1;
				isDone = false;
				Camera.main.GetComponent<BlurEffect>().enabled=false;
				show=true;
				showPause=false;
			}
			
			if(GUI.Button(Restart2R,string.Empty,Restart2Style))
			{	
				AudioListener.pause=false;
				Camera.main.SendMessage("Click");
				Time.timeScale=1;
				isDone = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(MainMenuR,string.Empty,MainMenuStyle))
			{	
				AudioListener.pause=false;
				Camera.main.SendMessage("Click");
				Time.timeScale=1;
				Application.LoadLevel("Menu");
			}
		}
		
		// The else belongs to the inner if, so it runs when show is false and the race is finished
		// or paused; only the finished case draws anything there.
		if(!show)
		if(!FinishDone && !showPause)
		{
			GUI.DrawTexture(FinishR,FinishTex,ScaleMode.ScaleToFit,true);
			// Hiding the HUD without a pause stops the timer, so timeCounter keeps the finish
			// time.
			start=false;
		}
		else
		if(FinishDone)
		{
			GUI.DrawTexture(StatsR,StatsTex,ScaleMode.ScaleToFit,true);
			GUI.Label(myRect,"You\t\t\t\t\t"+timeCounter,mySkin.customStyles[6]);
			// myRect is the row for the player's place; the other three rows get names. Names
			// needs at least five entries, and integer Random.Range leaves out its upper bound, so
			// these calls read Names[0], Names[2] and Names[4].
			if(myRect==Pos1R)
			{
		   	GUI.Label(Pos2R,Names[Random.Range(0,1)],mySkin.customStyles[6]);
		   	GUI.Label(Pos3R,Names[Random.Range(2,3)],mySkin.customStyles[6]);
		   	GUI.Label(Pos4R,Names[Random.Range(4,5)],mySkin.customStyles[6]);
			}
			if(myRect==Pos2R)
			{
			GUI.Label(Pos1R,Names[Random.Range(0,1)],mySkin.customStyles[6]);
		   	GUI.Label(Pos3R,Names[Random.Range(2,3)],mySkin.customStyles[6]);
		   	GUI.Label(Pos4R,Names[Random.Range(4,5)],mySkin.customStyles[6]);
			}
			if(myRect==Pos3R)
			{
			GUI.Label(Pos1R,Names[Random.Range(0,1)],mySkin.customStyles[6]);
		   	GUI.Label(Pos2R,Names[Random.Range(2,3)],mySkin.customStyles[6]);
		   	GUI.Label(Pos4R,Names[Random.Range(4,5)],mySkin.customStyles[6]);
			}
			if(myRect==Pos4R)
			{
			GUI.Label(Pos1R,Names[Random.Range(0,1)],mySkin.customStyles[6]);
		   	GUI.Label(Pos2R,Names[Random.Range(2,3)],mySkin.customStyles[6]);
		   	GUI.Label(Pos3R,Names[Random.Range(4,5)],mySkin.customStyles[6]);
			}
			
			if(GUI.Button(RestartR,string.Empty,RestartStyle))
			{	
				Camera.main.SendMessage("Click");
				isDone = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			// The interstitial messages go to abc before the Menu scene loads.
			if(GUI.Button(ContinueR,string.Empty,ContinueStyle))
			{	
				Camera.main.SendMessage("Click");
				isDone = false;
				abc.gameObject.SendMessage("ShowInterstitial");
			    abc.SendMessage("RequestInterstitial");
				Application.LoadLevel("Menu");
			}
			
		}
	}
	/// <summary>
	/// WaitForSeconds runs on scaled time, so a pause during the four seconds also delays the
	/// start.
	/// </summary>
	public IEnumerator startTime()
	{
		yield return new WaitForSeconds(4f);
		starttime = Time.time;
		start = true;
	}
	
	public void	GetCheckpoits( int Val)
	{
		myCheckpoints=Val;
	}
	
	/// <summary>
	/// Sets the lap that the HUD shows; once it reaches 5, Update treats the race as finished.
	/// </summary>
	public void	Getlaps( int Val)
	{
		myLap=Val;
	}
	
	/// <summary>
	/// Any place other than first sends "Lost" at once; after 1.2 seconds FinishDone switches OnGUI
	/// from the finish banner to the results screen.
	/// </summary>
	public IEnumerator Finish()
	{
		if(Position>1)
			Camera.main.SendMessage("Lost");
		
		yield return new WaitForSeconds(1.2f);
	    audio.mute=true;
		FinishDone = true;
		isDone = true;
		Debug.Log("Finish Called");
	}
	
	public void AddPoints()
	{
		if(once)
		{
			long highScore;
			// With no saved score the limit is long.MaxValue, so the first finished race always
			// counts as a new best; lower times are better.
			if(PlayerPrefs.HasKey("MyScore"))
			highScore = PlayerPrefs.GetInt("MyScore");
		    else
			highScore=long.MaxValue;
			
			if(TimeMiliSec<highScore)
			{
				abc.SendMessage("submit_scores",TimeMiliSec);
				PlayServices.SendMessage("SubmitScores",TimeMiliSec);
				// The best time is saved as an int of milliseconds.
				PlayerPrefs.SetInt("MyScore",(int)TimeMiliSec);
			}
			
			// Each reward adds to the totals read from PlayerPrefs in Start and writes them
			// straight back.
			if(Position==1)
			{
				this.TotalXP=this.TotalXP+myXp[0];
				this.TotalMoney=this.TotalMoney+myMoney[0];
				PlayerPrefs.SetInt("XP",this.TotalXP);
				PlayerPrefs.SetInt("Credits",this.TotalMoney);
			
			}
			if(Position==2)
			{
				this.TotalXP=this.TotalXP+myXp[1];
				this.TotalMoney=this.TotalMoney+myMoney[1];
				PlayerPrefs.SetInt("XP",this.TotalXP);
				PlayerPrefs.SetInt("Credits",this.TotalMoney);
			
			}
			if(Position==3)
			{
				this.TotalXP=this.TotalXP+myXp[2];
				this.TotalMoney=this.TotalMoney+myMoney[2];
				PlayerPrefs.SetInt("XP",this.TotalXP);
				PlayerPrefs.SetInt("Credits",this.TotalMoney);
			
			}
		}
		
		// Cleared even when once was already false, so later calls change nothing.
		once =false;		
		Debug.Log("AddScore Called");
	}
	
}
