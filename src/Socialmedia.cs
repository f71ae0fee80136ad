/*
 * Shows a full-screen splash texture, sets up the Prime31 Facebook and Twitter plugins, and loads
 * scene 1 after delay seconds. When a Facebook session opens, a share dialog is shown, and a
 * completed share adds 100 coins in PlayerPrefs. A Twitter login adds 50 coins and posts a status
 * update. OnGUI reads the static show_splash every frame, so clearing it hides the splash.
 */
using UnityEngine;
using System.Collections.Generic;
public class Socialmedia : MonoBehaviour {
	public Texture2D splash;
	public static bool show_splash;
	public float delay;
	
	void Start(){
		Prime31.FacebookAndroid.init( true );
		
		// Listen to some facebook events
		Prime31.FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		Prime31.FacebookManager.loginFailedEvent += loginFailedEvent;
		Prime31.FacebookManager.shareDialogSucceededEvent += shareDialogSucceededEvent;
		Prime31.FacebookManager.shareDialogFailedEvent += shareDialogFailedEvent; 
		
		// Sets up the twitter plugin.
		Prime31.TwitterAndroid.init( "YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET", "twitterplugin" );
		
		// Listen to some twitter events
		Prime31.TwitterManager.loginSucceededEvent += loginSucceeded;
		Prime31.TwitterManager.loginFailedEvent += loginFailed;
		Prime31.TwitterManager.twitterInitializedEvent += twitterInitializedEvent;
		show_splash = true;
		// Persisting this object keeps the plugin handlers subscribed after the scene change
		// scheduled below.
		DontDestroyOnLoad (gameObject);
		// The delay is in seconds; with a delay of 3, build index 1 loads three seconds after
		// Start.
		Invoke ("load_nextlevel", delay);
		
	}
	
	void load_nextlevel(){
		Application.LoadLevel (1);
	}
	void OnGUI(){
		if(show_splash){
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1), splash);
		}
	}
	void sessionOpenedEvent()
	{
		Debug.Log( "Successfully logged in to Facebook" );

		// Open a feed dialog to share
		var parameters = new Dictionary<string, object>()
		{
			{ "contentURL", "https://play.google.com/store/apps/details?id=com.ixrivan.zombiescitysniper" },
			{ "title", "Dare to beat my scores in Zombies City Sniper...." },
			{ "imageURL", "http://www.game-studio.example/wp-content/uploads/2016/01/zombie_city_sniper_512-150x150.png" },
			{ "description", "Play the Zombies City Sniper & beat my scores...." }
		};

		Prime31.FacebookAndroid.showFacebookShareDialog( parameters );
	}
	
	
	void loginFailedEvent( Prime31.P31Error error )
	{
		Debug.Log( "Facebook login failed: " + error );
	}
	
	
	void shareDialogSucceededEvent( string postId )
	{
		// This is a read-modify-write on the stored key. A missing "coins" key reads as 0, so the
		// first share stores 100.
		PlayerPrefs.SetInt( "coins", PlayerPrefs.GetInt( "coins" )+100 );
		Debug.Log( "shareDialogSucceededEvent: " + postId );
	}
	
	
	void shareDialogFailedEvent( Prime31.P31Error error )
	{
		Debug.Log( "shareDialogFailedEvent: " + error );
	}
	
	public static void postontwitter(){
		Prime31.TwitterAndroid.postStatusUpdate("Play Zombies City Sniper..." + System.Environment.NewLine + "https://play.google.com/store/apps/details?id=com.ixrivan.zombiescitysniper"  );
	}
	
	void twitterInitializedEvent()
	{
		Debug.Log( "twitter Initialized Event" );
	}
	
	
	void loginSucceeded( string username )
	{
		Debug.Log( "Successfully logged in to Twitter: " + username );
		PlayerPrefs.SetInt( "coins", PlayerPrefs.GetInt( "coins" )+50 );
		// Posting follows the login directly, so each successful login both pays 50 coins and
		// sends the update.
		postontwitter ();
	}
	
	
	void loginFailed( string error )
	{
		Debug.Log( "Twitter login failed: " + error );
	}
}
