/*
 * Runs the game's whole front end with Unity's immediate-mode GUI. A set of boolean screen flags
 * decides which drawing method OnGUI calls on each GUI event. Button handlers inside those methods
 * clear one flag and set another to move between the main menu, location select, wave map, gun
 * select, shop, popups, the exit prompt and the loading screen. Progress, coins, purchases and the
 * sound setting live in PlayerPrefs: Awake seeds them with defaults, and the screens read and
 * write them directly. A timed message bar from showpopup can be drawn over any screen. Picking a
 * gun goes through ProcessLoading, which either shows an interstitial ad or shows the loading
 * screen and then loads a scene chosen by the stored scene number.
 */
using UnityEngine;

/// <summary>
/// Holds the inspector-assigned textures and skin plus the current screen state.
/// mySkin.customStyles must have at least 49 entries, because the screens index styles 0 through
/// 48.
/// </summary>
public class MainMenu : MonoBehaviour 
{
	
	
		
		// UI textures
		public Texture2D button_bg;
		/// <summary>
		/// background1 fills the location-select screen, background2 the checkpoint grid,
		/// background3 the gun screen and background4 the exit prompt.
		/// </summary>
		public Texture2D background1;
		public Texture2D background2;
		public Texture2D background3;
		public Texture2D background4;
		public Texture2D mapBG;
		public Texture2D logo;
		public Texture2D social_bg;
		/// <summary>
		/// Drawn over the two location buttons after they are drawn, so it frames them without
		/// being hidden by their styles.
		/// </summary>
		public Texture2D border;
		public Texture2D score_bg;
		public Texture2D coins_bg;
		public Texture2D loading_bg;
		public Texture2D shop_bg;
		/// <summary>
		/// Full-screen image for the confirmation shown after buying the radar in the shop.
		/// </summary>
		public Texture2D popup_bg;
		/// <summary>
		/// Full-screen image behind the prompt that offers to unlock the second location.
		/// </summary>
		public Texture2D loc_popup_bg;
	
		// weapons
		public Texture2D gun1;
		/// <summary>
		/// gun1 through gun4 are the carousel previews on the gun screen; only the one matching the
		/// gun_no field is drawn.
		/// </summary>
		public Texture2D gun2;
		public Texture2D gun3;
		public Texture2D gun4;
	
		public GameObject obj1;
		public GUISkin mySkin;
	int sound_enabled;
	/// <summary>
	/// Preview index for the gun carousel. The arrow buttons keep it in 1..4, and leaving the gun
	/// screen resets it to 1. It is separate from the "gun_no" PlayerPrefs key, which records the
	/// gun actually chosen.
	/// </summary>
	int gun_no;
	
	// screen no
	bool is_main;
	/// <summary>
	/// Only one of these flags is meant to be true at a time. OnGUI tests them in a fixed order and
	/// draws only the first true one, so every transition clears the current flag and sets the next
	/// one.
	/// </summary>
	bool is_level;
	bool is_checkpoint;
	bool is_gun;
	bool is_exit;
	bool is_loading;
	bool is_shop;
	bool is_popup;
	bool is_loc_popup;
	
	// popup bar
	public Texture bg;
	/// <summary>
	/// show, style and text make up the message bar: showpopup fills text and sets show, and the
	/// delayed hide clears show again.
	/// </summary>
	bool show;
	GUIStyle style;
	string text;
	
	/// <summary>
	/// Writes a default for each PlayerPrefs key the menu relies on, but only when the key is
	/// missing, so saved progress survives restarts. A fresh install starts at checkpoint 1,
	/// location 0, zero coins and score, only the first gun, scene 1, ads on, no radar and sound
	/// on.
	/// </summary>
	void Awake()
	{
        if(!PlayerPrefs.HasKey("check_point"))
		PlayerPrefs.SetInt("check_point", 1);
		
		if(!PlayerPrefs.HasKey("check_point_no"))
        PlayerPrefs.SetInt("check_point_no", 1);
		
        if(!PlayerPrefs.HasKey("location"))
        PlayerPrefs.SetInt("location", 0);
		
        if(!PlayerPrefs.HasKey("coins"))
		PlayerPrefs.SetInt("coins", 0);
		
        if(!PlayerPrefs.HasKey("score"))
		PlayerPrefs.SetInt("score", 0);
		
        if(!PlayerPrefs.HasKey("gun2"))
			PlayerPrefs.SetInt("gun2", 0);
		
        if(!PlayerPrefs.HasKey("gun3"))
			PlayerPrefs.SetInt("gun3", 0);
		
        if(!PlayerPrefs.HasKey("gun4"))
			PlayerPrefs.SetInt("gun4", 0);
		
        if(!PlayerPrefs.HasKey("gun_no"))
			PlayerPrefs.SetInt("gun_no", 1);
		
        if(!PlayerPrefs.HasKey("scene_no"))
			PlayerPrefs.SetInt("scene_no", 1);
		
        if(!PlayerPrefs.HasKey("no_ads"))
			PlayerPrefs.SetInt("no_ads", 0);
		
        if(!PlayerPrefs.HasKey("radar"))
			PlayerPrefs.SetInt("radar", 0);
		
		if(!PlayerPrefs.HasKey("sound"))
		PlayerPrefs.SetInt("sound", 1);
		
		
		// Applies the stored sound setting by muting or restoring both this object's AudioSource
		// and the global AudioListener. Any value other than 0 counts as sound on.
		if(PlayerPrefs.GetInt("sound")==0){
		GetComponent<AudioSource>().volume = 0.0f;
		AudioListener.volume = 0.0f;
		}else{
		GetComponent<AudioSource>().volume = 1.0f;
		AudioListener.volume = 1.0f;		
		}	
		
	}
		
		
	// Use this for initialization
	void Start () 
	{
		
	// Ads are requested only while no_ads is 0. The interstitial is loaded here so ProcessLoading
	// can later find it ready.
	if(PlayerPrefs.GetInt("no_ads")==0){
	SimpleGoogleAdmobScript.Instance.ShowBanner();
	SimpleGoogleAdmobScript.Instance.LoadInterstitial();
	} // if ends
		
		// Every time this component starts, the player begins on the main menu with the gun
		// preview at 1.
		is_main = true;
		is_level = false;
		is_checkpoint = false;
		is_gun = false;
		is_exit = false;
		is_loading = false;
		is_shop = false;
		is_popup = false;
		is_loc_popup = false;
		gun_no = 1;
		
		if (PlayerPrefs.HasKey("sound"))
		{
			
			sound_enabled = PlayerPrefs.GetInt("sound");
		}
		else
		{
			sound_enabled = 1;
			PlayerPrefs.SetInt("sound", sound_enabled);
			
		}
		
		Socialmedia.show_splash = false;
		
		// Popup bar
		style = new GUIStyle();
		// Message text scales with screen width; on a 1280-pixel-wide screen it is 1280 × 0.025 =
		// 32, truncated by the int cast.
		style.fontSize = (int)(Screen.width * 0.025f);                      // style for the text        
		style.normal.textColor = Color.black;
		style.wordWrap = true;
		show = false;
	} // start() ends
	
	/// <summary>
	/// Invoked by name from showpopup, so renaming it without updating that string stops the
	/// message bar from ever hiding.
	/// </summary>
	void hide()
	{
		show = false;
	} // hide() ends
	
	/// <summary>
	/// Shows text in the overlay bar for time seconds. Each call schedules its own hide and none
	/// are cancelled, so an earlier timer can cut a later message short. For example, a 3 s message
	/// at t=0 followed by another at t=2 disappears at t=3.
	/// </summary>
	public void showpopup(string text, float time)
	{
		this.text = text;
		show = true;
		Invoke("hide", time);
	} // showpopup() ends
	
	
	// Gui functions
	void OnGUI()
	{
		// OnGUI runs for several events per frame (layout, repaint and input), so every GUI call
		// below repeats for each event. The skin is set first so all buttons use its custom
		// styles.
		GUI.skin = mySkin;
		
		// Change buttons font size
		mySkin.customStyles[0].fontSize = (int)(Screen.width * 0.030);
		// Style 0 draws the score and coin counters. Its size is recomputed on every call from the
		// screen width, for example 1280 × 0.030 = 38.4, truncated to 38.
		mySkin.customStyles[0].normal.textColor = Color.white;
		
		
		
		// Only the first true flag in this order is drawn, so if two flags were ever set together
		// the later one would not appear. The is_checkpoint flag draws the wave map through map().
		if(is_main)
		{
			menu();
		}
		else if(is_level)
		{
			level();
		}
		else if(is_checkpoint)
		{
			map();
		}
		else if(is_gun)
		{
			guns();
		}
		else if(is_loading)
		{
			loading();
		}
		else if(is_shop)
		{
			shop();
		}
		else if(is_exit)
		{
			exit();
		}
		else if(is_popup)
		{
			popup();
		}
		else if(is_loc_popup)
		{
			locationpopup();
		}
		
		// Drawn after the active screen so the message bar sits on top of it, whatever screen is
		// showing.
		if(show)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.25f,
			                                   Screen.height * 0.05f,
			                                   Screen.width * 0.5f,
			                                   Screen.height * 0.12f), bg);
			GUI.Label(new Rect(Screen.width * 0.27f,
			                   Screen.height * 0.08f,
			                   Screen.width * 0.5f,
			                   Screen.height * 0.12f), text, style);
		}// if(show) ends
	} // ongui() ends
	
	/// <summary>
	/// Main screen: a bottom button strip, the logo and a social panel, then buttons for play, two
	/// store links, quit, the sound toggle, three social services and the shop. Each click is
	/// handled in the same GUI event that draws its button.
	/// </summary>
	void menu()
	{
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height * 0.76f,
		                            Screen.width * 1,
		                            Screen.height * 0.24f),
		                 button_bg);	
		
		GUI.DrawTexture (new Rect (Screen.width * 0.29f,
		                           Screen.height * 0.02f,
		                           Screen.width * 0.17f,
		                           Screen.height * 0.19f),
		                 logo);
		
		GUI.DrawTexture (new Rect (Screen.width * 0.85f,
		                           Screen.height * 0,
		                           Screen.width * 0.15f,
		                           Screen.height * 0.31f),
		                 social_bg);
		
		// Games button
		if(GUI.Button(new Rect(Screen.width * 0.81f,
		                       Screen.height * 0.78f,
		                       Screen.width * 0.17f,
		                       Screen.height * 0.12f), "",mySkin.customStyles[1]	))
		{
			// Play leads to location select rather than straight into a level.
			is_main = false;
			is_level = true;
		}
		// Opens the game's own store page through the system URL handler.
		if(GUI.Button(new Rect(Screen.width * 0.30f,
		                       Screen.height * 0.79f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.09f), "",mySkin.customStyles[2]	))
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.zombiescitysniper");
		}
		
		// Opens the developer's page on the store.
		if(GUI.Button(new Rect(Screen.width * 0.16f,
		                       Screen.height * 0.79f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.09f), "",mySkin.customStyles[3]	))
		{
			 Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		}
		
		//quit button
		if(GUI.Button(new Rect(Screen.width * 0.02f,
		                       Screen.height * 0.79f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.09f), "",mySkin.customStyles[4]	))
		{
			// Quit does not exit directly; it switches to the confirmation screen drawn by exit().
			is_main = false;
			is_exit = true;
		}
		
		// Only one of the two sound buttons exists at a time. Style 5 appears while sound is on
		// and mutes and saves 0; style 6 appears while sound is off and restores full volume and
		// saves 1. Both heights use Screen.width, so the button is square, e.g. 102.4 × 102.4 px
		// on a 1280-wide screen.
		if(PlayerPrefs.GetInt("sound")==1){
		if(GUI.Button(new Rect(Screen.width * 0.02f,
		                       Screen.height * 0.02f,
		                       Screen.width * 0.08f,
		                       Screen.width * 0.08f), "", mySkin.customStyles[5]))
		{
			PlayerPrefs.SetInt("sound", 0);
			GetComponent<AudioSource>().volume = 0.0f;
			AudioListener.volume = 0.0f;
		}
		}else{
		if(GUI.Button(new Rect(Screen.width * 0.02f,
		                       Screen.height * 0.02f,
		                       Screen.width * 0.08f,
		                       Screen.width * 0.08f), "", mySkin.customStyles[6]))
		{
			PlayerPrefs.SetInt("sound", 1);
			GetComponent<AudioSource>().volume = 1.0f;
			AudioListener.volume = 1.0f;
		}		
		}
		
		//fb button
		if(GUI.Button(new Rect(Screen.width*0.86f,
		                       Screen.height*0.01f,
		                       Screen.width*0.13f,
		                       Screen.height*0.09f), "", mySkin.customStyles[7]))
		{
			// The share dialog opens only when a valid Facebook session exists. Otherwise the
			// click only starts a login with read permissions, so the player has to tap again
			// after logging in to share.
			const string contentURL = "https://play.google.com/store/apps/details?id=com.examplestudio.zombiescitysniper";
			const string title = "Dare to beat my scores in Zombies City Sniper....";
			const string imageURL = "http://www.studio.example/wp-content/uploads/2016/01/zombie_city_sniper_512-150x150.png";
			const string mycaption = "Play the Zombies City Sniper game & beat my scores....";
			
			if(Prime31.FacebookAndroid.isSessionValid())
			{
				Prime31.FacebookAndroid.showFacebookShareDialog(new System.Collections.Generic.Dictionary<string, object>()
				{
					{ "contentURL", contentURL },
					{ "title", title },
					{ "imageURL", imageURL },
					{ "description", mycaption}
				});
			}
			else
			{
				Prime31.FacebookAndroid.loginWithReadPermissions(new string[] { "email","user_birthday", "user_friends"});
			}
		}
		
		// twitter button
		if(GUI.Button(new Rect(Screen.width * 0.86f,
		                       Screen.height * 0.11f,
		                       Screen.width * 0.13f,
		                       Screen.height * 0.09f), "", mySkin.customStyles[8]))
		{
			Prime31.TwitterAndroid.showLoginDialog(false);
		}
		
		// play g button
		if(GUI.Button(new Rect(Screen.width * 0.86f,
		                       Screen.height * 0.20f,
		                       Screen.width * 0.13f,
		                       Screen.height * 0.09f), "", mySkin.customStyles[9]))
		{
			// The leaderboard flag on GameCenter is set in both branches. A player who is not
			// signed in therefore gets authentication started and the leaderboard request raised
			// by the same click.
			if(Prime31.PlayGameServices.isSignedIn())
			{
				GameCenter.show_leaderboard = true;
			}
			else
			{
				Prime31.PlayGameServices.authenticate();
				GameCenter.show_leaderboard=true;
			}
		}
		
		//shop button
		if(GUI.Button(new Rect(Screen.width * 0.02f,
		                       Screen.height * 0.04f + Screen.width * 0.08f,
		                       Screen.width * 0.08f,
		                       Screen.width * 0.08f), "", mySkin.customStyles[17]))
		{
			// The shop button's y of 0.04 × height + 0.08 × width places it just below the square
			// sound button, which ends at 0.02 × height + 0.08 × width. That leaves a gap of 0.02
			// × height between them.
			is_shop = true;
			is_main = false;
		}
		
	} // menu() ends
	
	/// <summary>
	/// Location select: shows the stored score and coins, then two location buttons and a back
	/// button. The first location is always open.
	/// </summary>
	void level()
	{
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height*0,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 background1);		
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.01f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 score_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.018f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("score"), mySkin.customStyles[0]);
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.10f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 coins_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.108f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("coins"), mySkin.customStyles[0]);
		
		// first option button
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.30f,
		                       Screen.width * 0.30f,
		                       Screen.height * 0.46f), "", mySkin.customStyles[10]))
		{
			is_checkpoint = true;
			is_level = false;
			// The scene_no set here later decides which scene StartLoading opens; 1 leads to build
			// index 2.
			PlayerPrefs.SetInt("scene_no", 1);
		}
		
		// second option button
		if(PlayerPrefs.GetInt("location")== 0){
		
		// While location is 0, the second button uses locked style 18 and opens the 1000-coin
		// unlock prompt. Once bought, it uses style 11 and goes straight to the gun screen with
		// scene_no 2, skipping the wave map.
		if(GUI.Button(new Rect(Screen.width * 0.502f,
		                       Screen.height * 0.30f,
		                       Screen.width * 0.298f,
		                       Screen.height * 0.46f), "", mySkin.customStyles[18]) )
		{
			is_loc_popup = true;
			is_level = false;
		}
		
		}else{
		
				if(GUI.Button(new Rect(Screen.width * 0.502f,
		                       Screen.height * 0.30f,
		                       Screen.width * 0.298f,
		                       Screen.height * 0.46f), "", mySkin.customStyles[11]) )
							   {
								   is_level = false;
								   is_gun = true;
							       PlayerPrefs.SetInt("scene_no", 2);
							   }
		}// else ends
		
		
		
		// border
		GUI.DrawTexture (new Rect (Screen.width * 0.20f,
		                           Screen.height * 0.30f,
		                           Screen.width * 0.60f,
		                           Screen.height * 0.46f),
		                 border);
		
		// back button
		if(GUI.Button(new Rect(Screen.width * 0.44f,
		                       Screen.height * 0.77f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[12]))
		{
			is_main = true;
			is_level = false;
		}
		
		
	} // level() ends
	
	/// <summary>
	/// Grid of four checkpoint slots whose open count comes from the check_point key (1 to 4). Open
	/// slots use styles 13, 14, 15 and 16 in turn and store check_point_no before switching to the
	/// gun screen. Slots beyond the count show style 16 and do nothing when clicked. Any other
	/// check_point value draws only the counters and the back button.
	/// </summary>
	void checkpoint()
	{
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height*0,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 background2);		
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.01f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 score_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.018f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("score"), mySkin.customStyles[0]);
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.10f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 coins_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.108f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("coins"), mySkin.customStyles[0]);
		
		if(PlayerPrefs.GetInt("check_point") == 1)
		{
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[13]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 1);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.41f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[16]))
		{
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.62f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[16]))
		{
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.58f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[16]))
		{
		}
		}
		else if(PlayerPrefs.GetInt("check_point") == 2)
		{
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[13]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 1);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.41f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[14]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 2);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.62f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[16]))
		{
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.58f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[16]))
		{
		}
		}
		else if(PlayerPrefs.GetInt("check_point") == 3)
		{
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[13]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 1);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.41f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[14]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 2);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.62f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[15]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 3);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.58f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[16]))
		{
		}
		}
		else if(PlayerPrefs.GetInt("check_point") == 4)
		{
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[13]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 1);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.41f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[14]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 2);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.62f,
		                       Screen.height * 0.38f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[15]))
		{
			is_checkpoint = false;
			is_gun = true;
			PlayerPrefs.SetInt("check_point_no", 3);
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.20f,
		                       Screen.height * 0.58f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.12f), "", mySkin.customStyles[16]))
		{
			is_checkpoint = false;
			is_gun = true;
			 PlayerPrefs.SetInt("check_point_no", 4);
		}
		}
		
		// back button
		if(GUI.Button(new Rect(Screen.width * 0.44f,
		                       Screen.height * 0.77f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[12]))
		{
			// Back leads to location select, one step up from this grid.
			is_checkpoint = false;
			is_level = true;
		}
	} // checkpoint() ends
	
	
	/// <summary>
	/// The two colours the flashing wave button alternates between; ChangeColor steps through them
	/// in order.
	/// </summary>
	Color[] colors = new [] {Color.white,Color.blue};
	int colorIndex = 0;

    /// <summary>
    /// Seconds built up since the last colour switch; it only advances while ChangeColor is being
    /// called.
    /// </summary>
    float time;
    /// <summary>
    /// Positions and sizes of the twelve wave buttons, as fractions of screen width (x, w) and
    /// height (y, h). They are public, so values saved in the inspector replace these initializers;
    /// with the initial values every button sits at the top-left corner. For example, r1w × 1280 =
    /// 128 px and r1h × 640 = 125 px.
    /// </summary>
    public float r1w = 0.1f;
public float r1h = 0.1953125f;
public float r2w = 0.1020833f;
public float r2h = 0.165625f;
public float r3w = 0.1052083f;
public float r3h = 0.1453125f;
public float r4w = 0.10625f;
public float r4h = 0.1953125f;
public float r5w = 0.1041667f;
public float r5h = 0.165625f;
public float r6w = 0.1052083f;
public float r6h = 0.1453125f;
public float r7w = 0.1041667f;
public float r7h = 0.1125f;
public float r8w = 0.1041667f;
public float r8h = 0.1953125f;
public float r9w = 0.103125f;
public float r9h = .165625f;
public float r10w = 0.1177083f;
public float r10h = 0.1453125f;
public float r11w = 0.109375f;
public float r11h = 0.1125f;
public float r12w =0.1114583f;
public float r12h = 0.1125f;
public float r1x = 0f;
public float r1y = 0f;
public float r2x = 0f;
public float r2y = 0f;
public float r3x = 0f;
public float r3y = 0f;
public float r4x = 0f;
public float r4y = 0f;
public float r5x = 0f;
/// <summary>
/// Has no initializer, so it starts at 0 like the other offsets.
/// </summary>
public float r5y;
public float r6x = 0f;
public float r6y = 0f;
public float r7x = 0f;
public float r7y = 0f;
public float r8x = 0f;
public float r8y = 0f;
public float r9x = 0f;
public float r9y = 0f;
public float r10x = 0f;
public float r10y = 0f;
public float r11x = 0f;
public float r11y = 0f;
public float r12x = 0f;
public float r12y = 0f;


/// <summary>
/// Wave map: draws the background and counters, a back button, then up to twelve wave buttons.
/// UnlockedWaveIndex, read as 0 when the key is absent, is the highest open wave. Button n appears
/// only when that value is at least n − 1, and the button equal to it flashes. For example, a value
/// of 3 shows buttons 1 to 4 with the fourth flashing.
/// </summary>
void map()
	{
		
		 GUI.DrawTexture (new Rect (Screen.width*0f,
		                            Screen.height*0f,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 mapBG);		
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.01f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 score_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.018f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("score"), mySkin.customStyles[0]);
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.10f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 coins_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.108f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("coins"), mySkin.customStyles[0]);
		
		// back button
		if(GUI.Button(new Rect(Screen.width * 0.44f,
		                       Screen.height * 0.77f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[12]))
		{
			is_checkpoint = false;
			is_level = true;
		}

		// 1
        GUI.color = Color.white;
        // GUI.color is reset to white before each button, so the tint from ChangeColor reaches
        // only the one button whose index equals current.
        int current = PlayerPrefs.GetInt ("UnlockedWaveIndex");
        if (current == 0)
            GUI.color = ChangeColor ();
        if(GUI.Button(new Rect(Screen.width * r1x,
		                      Screen.height * r1y,
		                       Screen.width * r1w,
		                       Screen.height * r1h), "", mySkin.customStyles[37]))
		{
			// WaveIndex is stored zero-based, so it is the button number minus one, and it is
			// saved before the gun screen opens.
			PlayerPrefs.SetInt ("WaveIndex", 0);
            ShowGunsScreen ();
		}
		//2
            GUI.color = Color.white;

        // Each later block repeats the same pattern with a threshold one higher and the next
        // custom style, up to style 48 for the twelfth wave.
        if (current >= 1) {
            if (current == 1)
                GUI.color = ChangeColor ();
            if (GUI.Button (new Rect (Screen.width * r2x,
		                      Screen.height * r2y,
		                       Screen.width * r2w,
		                       Screen.height * r2h), "", mySkin.customStyles [38]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 1);
                ShowGunsScreen ();
			}
		}
       // 3
        GUI.color = Color.white;
        if (current >= 2) {
            if (current == 2)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r3x,
		                       Screen.height * r3y,
		                       Screen.width * r3w,
		                       Screen.height * r3h), "", mySkin.customStyles[39]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 2);
                ShowGunsScreen ();
			}
		}
       // 4
        GUI.color = Color.white;
        if (current >= 3) {
            if (current == 3)
                GUI.color = ChangeColor ();
            if (GUI.Button (new Rect (Screen.width * r4x,
		                      Screen.height * r4y,
		                       Screen.width * r4w,
		                       Screen.height * r4h), "", mySkin.customStyles [40]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 3);
                ShowGunsScreen ();
			}
		}
       // 5
            GUI.color = Color.white;
        if (current >= 4) {
            if (current == 4)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r5x,
		                      Screen.height * r5y,
		                       Screen.width * r5w,
		                       Screen.height * r5h), "", mySkin.customStyles[41]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 4);
                ShowGunsScreen ();
			}
		}
       // 6
            GUI.color = Color.white;
        if (current >= 5) {
            if (current == 5)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r6x,
		                      Screen.height * r6y,
		                       Screen.width * r6w,
		                       Screen.height * r6h), "", mySkin.customStyles[42]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 5);
                ShowGunsScreen ();
			}
		}
       // 7
            GUI.color = Color.white;
            if (current >= 6) {
            if (current == 6)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r7x,
		                      Screen.height * r7y,
		                       Screen.width * r7w,
		                       Screen.height * r7h), "", mySkin.customStyles[43]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 6);
                ShowGunsScreen ();
			}
		}
       // 8
            GUI.color = Color.white;
			if (current >= 7) {
            if (current == 7)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r8x,
		                      Screen.height * r8y,
		                       Screen.width * r8w,
		                       Screen.height * r8h), "", mySkin.customStyles[44]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 7);
                ShowGunsScreen ();
			}
		}
       // 9
            GUI.color = Color.white;
        if (current >= 8) {
                if (current == 8)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r9x,
		                      Screen.height * r9y,
		                       Screen.width * r9w,
		                       Screen.height * r9h), "", mySkin.customStyles[45]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 8);
                ShowGunsScreen ();
			}
		}
       // 10
            GUI.color = Color.white;
        if (current >= 9) {
                if (current == 9)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r10x,
		                      Screen.height * r10y,
		                       Screen.width * r10w,
		                       Screen.height * r10h), "", mySkin.customStyles[46]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 9);
                ShowGunsScreen ();
			}
		}
       // 11
            GUI.color = Color.white;
        if (current >= 10) {
                if (current == 10)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r11x,
		                      Screen.height * r11y,
		                       Screen.width * r11w,
		                       Screen.height * r11h), "", mySkin.customStyles[47]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 10);
                ShowGunsScreen ();
			}
		}
       // 12
            GUI.color = Color.white;
        if (current >= 11) {
                if (current == 11)
                GUI.color = ChangeColor ();
            if (GUI.Button(new Rect(Screen.width * r12x,
		                      Screen.height * r12y,
		                       Screen.width * r12w,
		                       Screen.height * r12h), "", mySkin.customStyles[48]))
			{
				PlayerPrefs.SetInt ("WaveIndex", 11);
                ShowGunsScreen ();
			}
		}
	} // map() ends
	
	/// <summary>
	/// Returns the current flash colour. It moves to the next entry once more than 0.5 s of
	/// Time.deltaTime has built up, so the highlight alternates white and blue. At a deltaTime of
	/// 0.02 s, the switch comes after roughly 26 calls.
	/// </summary>
	Color ChangeColor(){
        time += Time.deltaTime;
        if (time > 0.5f) {
			colorIndex++;
			// Wraps back to the first colour after the last one, so the index stays valid for any
			// array length.
			if (colorIndex > colors.Length - 1)
            {
				colorIndex = 0;
			}
			// Resetting to 0 discards any overshoot past 0.5 s, so each switch waits a full
			// interval again.
			time = 0f;
		}

        return colors [colorIndex];
	}
	
	/// <summary>
	/// Gun screen: four gun slots, where an owned gun stores gun_no and continues to loading and a
	/// locked gun offers a coin purchase. Below them, a carousel previews one gun at a time.
	/// </summary>
	void guns()
	{
		
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height*0,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 background3);		
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.01f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 score_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.018f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("score"), mySkin.customStyles[0]);
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.10f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 coins_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.108f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("coins"), mySkin.customStyles[0]);
		
		// gun1
		if(GUI.Button(new Rect(Screen.width * 0.145f,
		                       Screen.height * 0.305f,
		                       Screen.width * 0.175f,
		                       Screen.height * 0.235f), "", mySkin.customStyles[19]))
		{
			// Gun 1 needs no purchase and can always be chosen.
			PlayerPrefs.SetInt("gun_no", 1);
			ProcessLoading();
		}
		
		// gun2
		if(PlayerPrefs.GetInt("gun2")==1){
		// A gun2 value of 1 means owned; otherwise the slot shows locked style 23 and a click buys
		// it for 500 coins. Buying does not select the gun: the slot switches to its selectable
		// style on the next event and needs another click. With 700 coins a purchase leaves 200;
		// with 499 only the warning appears.
		if(GUI.Button(new Rect(Screen.width * 0.325f,
		                       Screen.height * 0.305f,
		                       Screen.width * 0.175f,
		                       Screen.height * 0.235f), "", mySkin.customStyles[20]))
		{
			PlayerPrefs.SetInt("gun_no", 2);
			ProcessLoading();
		}
		}else{
		if(GUI.Button(new Rect(Screen.width * 0.325f,
		                       Screen.height * 0.305f,
		                       Screen.width * 0.175f,
		                       Screen.height * 0.235f), "", mySkin.customStyles[23]))
		{
		    if(PlayerPrefs.GetInt("coins")>=500)
		    {
			PlayerPrefs.SetInt("gun2", 1);
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")-500);
			showpopup("Gun unlocked successfully", 3.0f);
			}
			else
			showpopup("Not enough coins to unlock this gun", 3.0f);
		}
		}
		
		// gun3
		if(PlayerPrefs.GetInt("gun3")==1)
		{
		if(GUI.Button(new Rect(Screen.width * 0.505f,
		                       Screen.height * 0.305f,
		                       Screen.width * 0.175f,
		                       Screen.height * 0.235f), "", mySkin.customStyles[21]))
		{
			PlayerPrefs.SetInt("gun_no", 3);
			ProcessLoading();
		}
		}else{
		if(GUI.Button(new Rect(Screen.width * 0.505f,
		                       Screen.height * 0.305f,
		                       Screen.width * 0.175f,
		                       Screen.height * 0.235f), "", mySkin.customStyles[24]))
		{
		   // Same purchase flow for gun 3 at 800 coins; exactly 800 is enough and leaves 0.
		   if(PlayerPrefs.GetInt("coins")>=800)
		    {
			PlayerPrefs.SetInt("gun3", 1);
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")-800);
			showpopup("Gun unlocked successfully", 3.0f);
			}
			else
			showpopup("Not enough coins to unlock this gun", 3.0f);
		}
		}
		//gun4
		if(PlayerPrefs.GetInt("gun4")==1){
		if(GUI.Button(new Rect(Screen.width * 0.681f,
		                       Screen.height * 0.305f,
		                       Screen.width * 0.175f,
		                       Screen.height * 0.235f), "", mySkin.customStyles[22]))
		{
			PlayerPrefs.SetInt("gun_no", 4);
			ProcessLoading();
		}
		}else{
		if(GUI.Button(new Rect(Screen.width * 0.681f,
		                       Screen.height * 0.305f,
		                       Screen.width * 0.175f,
		                       Screen.height * 0.235f), "", mySkin.customStyles[25]))
		{
		     // Gun 4 uses the same flow at 1200 coins, the highest price on this screen.
		     if(PlayerPrefs.GetInt("coins")>=1200)
		    {
			PlayerPrefs.SetInt("gun4", 1);
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")-1200);
			showpopup("Gun unlocked successfully", 3.0f);
			}
			else
			showpopup("Not enough coins to unlock this gun", 3.0f);
		}
		}
		
		// The right arrow exists only below 4 and the left arrow only above 1, which keeps gun_no
		// within 1..4 for the preview below.
		if(gun_no < 4)
		{
			if(GUI.Button (new Rect(Screen.width * 0.681f,
			                           Screen.height * 0.600f,
			                           Screen.width * 0.11f,
			                           Screen.height * 0.14f), "",mySkin.customStyles[29] ))
			{
				gun_no++;
				
			}		
		}
			
		if(gun_no > 1)
		{
			if(GUI.Button(new Rect(Screen.width * 0.21f,
			                       Screen.height * 0.6f,
			                       Screen.width * 0.11f,
			                       Screen.height * 0.14f), "", mySkin.customStyles[30] ))
			{
				gun_no--;
			}
		}
		// Browsing the carousel only changes which preview is drawn; it neither selects nor buys a
		// gun.
		if(gun_no == 1)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.32f,
			                   Screen.height * 0.56f,
			                   Screen.width * 0.36f,
			                   Screen.height * 0.22f  ), gun1);
		}
		else if(gun_no == 2)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.32f,
			                   Screen.height * 0.56f,
			                   Screen.width * 0.36f,
			                   Screen.height * 0.22f  ), gun2);
		}
		else if(gun_no == 3)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.32f,
			                   Screen.height * 0.56f,
			                   Screen.width * 0.36f,
			                   Screen.height * 0.22f  ), gun3);
		}
		else if(gun_no == 4)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.32f,
			                   Screen.height * 0.56f,
			                   Screen.width * 0.36f,
			                   Screen.height * 0.22f  ), gun4);
		}
		
		// back button
		if(GUI.Button(new Rect(Screen.width * 0.44f,
		                       Screen.height * 0.79f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[12]))
		{
			// Leaving resets the preview so the next visit starts at gun 1. Back goes to location
			// select, not to the wave map.
			is_gun = false;
			is_level = true;
			gun_no = 1;
		}
		
	} //  guns() ends
	
	/// <summary>
	/// Shop: no_ads is bought through Google Play in-app billing, and the radar with 500 coins.
	/// </summary>
	void shop()
	{	
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height*0,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 shop_bg);		
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.01f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 score_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.018f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("score"), mySkin.customStyles[0]);
		
		GUI.DrawTexture (new Rect (Screen.width * 0.82f,
		                           Screen.height * 0.10f,
		                           Screen.width * 0.18f,
		                           Screen.height * 0.08f),
		                 coins_bg);
		
		GUI.Label(new Rect(Screen.width * 0.88f,
		                       Screen.height * 0.108f,
		                       Screen.width * 0.18f,
		                       Screen.height * 0.08f),""+PlayerPrefs.GetInt("coins"), mySkin.customStyles[0]);
		
		
		if(GUI.Button(new Rect(Screen.width * 0.29f,
		                       Screen.height * 0.40f,
		                       Screen.width * 0.12f,
		                       Screen.width * 0.15f), "", mySkin.customStyles[32] ))
		{
			// The purchase request is sent only while Purchase.is_clicked is false, and the flag
			// is set right after, so repeated taps do not send more requests. This class never
			// clears the flag.
			if(!Purchase.is_clicked)
			{
				Prime31.GoogleIAB.purchaseProduct("no_ads");
				Purchase.is_clicked=true;
			}
		}
		
			// GUI.Button runs first, so the radar button is drawn on every event. Its click counts
			// only while radar is 0, so after buying it stays visible and does nothing.
			if(GUI.Button(new Rect(Screen.width * 0.59f,
			                       Screen.height * 0.40f,
			                       Screen.width * 0.11f,
			                       Screen.width * 0.15f), "", mySkin.customStyles[33] )
			   && PlayerPrefs.GetInt("radar") == 0)
		{
			if(PlayerPrefs.GetInt("coins")>=500)
			{
			PlayerPrefs.SetInt("radar", 1);
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")-500);
			// A successful radar purchase swaps the shop for the confirmation screen from popup()
			// instead of using the message bar.
			is_shop = false;
		is_popup = true;
			}else{
			showpopup("Not enough coins to unlock radar", 2.0f);
			}
		}
		
		// back button
		if(GUI.Button(new Rect(Screen.width * 0.44f,
		                       Screen.height * 0.77f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[12]))
		{
			is_main = true;
			is_shop = false;
		}
	} // shop() ends
	
	/// <summary>
	/// Radar confirmation screen; its only button returns to the shop.
	/// </summary>
	void popup()
	{	
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height*0,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 popup_bg);	
		
		if(GUI.Button(new Rect(Screen.width * 0.44f,
		                       Screen.height * 0.6f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[34]))
		{
			is_shop = true;
			is_popup = false;
		}
	} // popup() ends
	
	/// <summary>
	/// Prompt to unlock the second location for 1000 coins. On success the location key becomes 1,
	/// location select returns and the message bar confirms the unlock. On failure the prompt stays
	/// open with a warning. The other button closes it without buying.
	/// </summary>
	void locationpopup()
	{	
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height*0,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 loc_popup_bg);	
		
		if(GUI.Button(new Rect(Screen.width * 0.35f,
		                       Screen.height * 0.6f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[35]))
		{
			if(PlayerPrefs.GetInt("coins")>=1000)
			{
			PlayerPrefs.SetInt("location", 1);
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")-1000);
			is_loc_popup = false;
			is_level = true;
			showpopup("Location unlocked successfully", 3.0f);
			}else{
			showpopup("Not enough coins to unlock this location", 3.0f);
			}
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.55f,
		                       Screen.height * 0.6f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[36]))
		{
			is_loc_popup = false;
			is_level = true;	
		}
	} // locationpopup() ends
	
	/// <summary>
	/// Shown during the two-second delay that StartLoadingFromGuns sets before a scene loads; it
	/// has no buttons, so it cannot be left.
	/// </summary>
	void loading()
	{	
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height*0,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 loading_bg);	
				
	} // loading() ends

	
	
	/// <summary>
	/// Exit confirmation: the first button calls Application.Quit, which has no effect in the
	/// editor, and the second returns to the main menu.
	/// </summary>
	void exit()
	{	
		 GUI.DrawTexture (new Rect (Screen.width*0,
		                            Screen.height*0,
		                            Screen.width * 1,
		                            Screen.height * 1),
		                 background4);	
		
		if(GUI.Button(new Rect(Screen.width * 0.36f,
		                       Screen.height * 0.58f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[26]))
		{
			Application.Quit ();
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.55f,
		                       Screen.height * 0.58f,
		                       Screen.width * 0.12f,
		                       Screen.height * 0.10f), "", mySkin.customStyles[27]))
		{
			is_main = true;
			is_exit = false;
		}
	} //exit() ends
	
	// Update is called once per frame
	void Update () 
	{
		// Escape, which Unity also raises for the Android back key, steps back one screen from the
		// main menu, shop, location select, map and gun screens, and takes the main menu to the
		// exit prompt. On the exit, loading and popup screens no branch matches, so it is ignored.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(is_main)
			{
				is_main = false;
				is_exit = true;
			}
			else if(is_shop)
			{
				is_main = true;
				is_shop = false;
			}
			else if(is_level)
			{
				is_level = false;
				is_main = true;
			}
			else if(is_checkpoint)
			{
				is_checkpoint = false;
				is_level = true;
			}
			else if(is_gun)
			{
				is_gun = false;
				is_level = true;
				// Resets the preview exactly as the gun screen's back button does.
				gun_no = 1;
			}
		}
		
	} // Update() ends
	
	/// <summary>
	/// Runs once a gun is chosen. With ads enabled and an interstitial ready, it saves Result = 1
	/// and shows the ad, leaving the gun screen up without starting the load. Otherwise it goes
	/// straight to StartLoadingFromGuns.
	/// </summary>
	public void ProcessLoading(){
		   if(PlayerPrefs.GetInt("no_ads")!=1){
	
    if(SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded()){
	PlayerPrefs.SetInt("Result", 1);
		// Save writes the key to disk before the ad takes over, so the value is kept even if the
		// app is paused or closed during the ad.
		PlayerPrefs.Save();
    SimpleGoogleAdmobScript.Instance.ShowInterstitial();
    } else {
      StartLoadingFromGuns();
    }
	   }else{
	    StartLoadingFromGuns();
	   }
		
	}// processloadingends
	
	/// <summary>
	/// Switches from the gun screen to the loading screen and schedules StartLoading by name 2
	/// seconds later. It clears only is_gun, so if it is called while a flag that OnGUI checks
	/// earlier is set, that screen stays visible.
	/// </summary>
	public void StartLoadingFromGuns(){
		is_gun = false;
        is_loading = true;
        Invoke ("StartLoading", 2f);
	} // startloadingndgun ends
	
	private void StartLoading(){
		 // A scene_no of 1 (the first location) loads build index 2, and any other value loads
		 // index 3. These indices follow the scene order in the build settings.
		 if(PlayerPrefs.GetInt("scene_no")==1)
            Application.LoadLevel (2);
        else
            Application.LoadLevel (3);
	} // startloading ends
	
	/// <summary>
	/// Called by every wave button in map(); it moves from the map to the gun screen.
	/// </summary>
	public void ShowGunsScreen () {
        is_checkpoint = false;
        is_gun = true;
	}
	
	
}// class ends
