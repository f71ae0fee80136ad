using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	/// <summary>
	/// Counts the non-overlapping occurrences of text in everything printed since the test began.
	/// Regex.Escape turns dots and parentheses in messages into literal characters. said is not
	/// cleared between launches, so counts add up across them.
	/// </summary>
	int times (string text) { return Regex.Matches (said.ToString (), Regex.Escape (text)).Count; }

	// Games, the first location and wave 1: the gun screen.
	static void to_guns () {
		tap ("style1");
		tap ("style10");
		tap ("style37");
	}

	[Fact]
	public void splash_sets_up_the_social_plugins_then_the_menu_follows () {
		launch ();
		Assert.True (shows ("splash"));
		wait (.2f);
		Assert.Equal (1, times ("Facebook: init"));
		Assert.Equal (1, times ("Twitter: init"));
		// At 0.2 + 2.6 = 2.8 seconds the splash scene is still loaded, and by 3.1 seconds the menu
		// scene has replaced it, so the switch must fall between those times.
		wait (2.6f);
		Assert.Equal (0, Application.loadedLevel);
		wait (.3f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (shows ("logo"));
		Assert.False (shows ("splash"));
	}

	[Fact]
	public void first_launch_writes_defaults_and_later_launches_keep_progress () {
		menu ();
		Assert.Equal (1, pref ("check_point"));
		Assert.Equal (1, pref ("gun_no"));
		Assert.Equal (1, pref ("sound"));
		Assert.True (PlayerPrefs.HasKey ("no_ads"));
		Assert.Equal (0, pref ("coins"));

		// These values stand for saved progress. The second menu() must keep them rather than
		// write defaults, and sound 0 must come back as a muted listener.
		PlayerPrefs.SetInt ("coins", 700);
		PlayerPrefs.SetInt ("gun3", 1);
		PlayerPrefs.SetInt ("no_ads", 1);
		PlayerPrefs.SetInt ("sound", 0);
		menu ();
		Assert.Equal (700, pref ("coins"));
		Assert.Equal (1, pref ("gun3"));
		Assert.Equal (1, pref ("no_ads"));
		Assert.Equal (0f, AudioListener.volume);
	}

	[Fact]
	public void sound_button_mutes_and_unmutes () {
		menu ();
		// style5 mutes and is swapped for style6, which unmutes and brings style5 back.
		tap ("style5");
		Assert.Equal (0, pref ("sound"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal (0f, GameObject.Find ("MainMenu").GetComponent<AudioSource> ().volume);
		tap ("style6");
		Assert.Equal (1, pref ("sound"));
		Assert.Equal (1f, AudioListener.volume);
		Assert.True (shows ("style5"));
	}

	[Fact]
	public void location_wave_and_gun_load_the_level () {
		// Wave index 2 and gun2 are unlocked before launch, so style39 and style20 can be picked.
		// The loading screen lasts about two seconds.
		PlayerPrefs.SetInt ("UnlockedWaveIndex", 2);
		PlayerPrefs.SetInt ("gun2", 1);
		menu ();
		tap ("style1");
		tap ("style10");
		tap ("style39");
		tap ("style20");
		Assert.True (shows ("loading_bg"));
		wait (2.1f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, pref ("scene_no"));
		Assert.Equal (2, pref ("WaveIndex"));
		Assert.Equal (2, pref ("gun_no"));
	}

	[Fact]
	public void wave_map_shows_the_unlocked_waves_and_the_newest_blinks () {
		PlayerPrefs.SetInt ("UnlockedWaveIndex", 3);
		menu ();
		tap ("style1");
		tap ("style10");
		Assert.True (shows ("style40"));
		Assert.False (shows ("style41"));
		var newest = new HashSet<Color> ();
		var first = new HashSet<Color> ();
		// Forty frames are sampled so the blink is caught in both states. Ordering by the red
		// channel puts blue (r 0) before white (r 1).
		for (int i = 0; i < 40; i++) {
			Host.frame ();
			newest.Add (Host.drawn.Single (d => d.what == "style40").color);
			first.Add (Host.drawn.Single (d => d.what == "style37").color);
		}
		Assert.Equal (new[] { Color.blue, Color.white }, newest.OrderBy (c => c.r));
		Assert.Equal (new[] { Color.white }, first);
	}

	[Fact]
	public void gun_unlocks_for_its_coins () {
		// 1300 coins less gun4's price should leave 100, so the price checked is 1200.
		PlayerPrefs.SetInt ("coins", 1300);
		menu ();
		to_guns ();
		tap ("style25");
		Assert.Equal (1, pref ("gun4"));
		Assert.Equal (100, pref ("coins"));
		Assert.True (shows ("\"Gun unlocked successfully\""));
		Assert.True (shows ("style22"));
		Assert.False (shows ("style25"));
	}

	[Fact]
	public void second_location_unlocks_for_1000_coins_and_loads_level_3 () {
		// Exactly the 1000-coin price, so the purchase must succeed and leave 0.
		PlayerPrefs.SetInt ("coins", 1000);
		menu ();
		tap ("style1");
		tap ("style18");
		Assert.True (shows ("loc_popup_bg"));
		tap ("style35");
		Assert.Equal (1, pref ("location"));
		Assert.Equal (0, pref ("coins"));
		Assert.True (shows ("\"Location unlocked successfully\""));
		tap ("style11");
		tap ("style19");
		wait (2.1f);
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (2, pref ("scene_no"));
	}

	[Fact]
	public void radar_is_bought_once_for_500_coins () {
		PlayerPrefs.SetInt ("coins", 1000);
		menu ();
		tap ("style17");
		tap ("style33");
		Assert.Equal (1, pref ("radar"));
		Assert.Equal (500, pref ("coins"));
		Assert.True (shows ("popup_bg"));
		tap ("style34");
		Assert.True (shows ("shop_bg"));
		// Radar is already owned, so a second tap must neither charge again nor leave the shop.
		tap ("style33");
		Assert.Equal (500, pref ("coins"));
		Assert.True (shows ("shop_bg"));
	}

	[Fact]
	public void not_enough_coins_for_a_gun_the_location_or_the_radar () {
		// 499 is one coin short of the radar's 500 and of a tenth of the location's 1000. The
		// Escape presses step back to a screen from which the next button can be tapped.
		PlayerPrefs.SetInt ("coins", 499);
		menu ();
		to_guns ();
		tap ("style23");
		Assert.True (shows ("\"Not enough coins to unlock this gun\""));
		Assert.Equal (0, pref ("gun2"));
		Host.press (KeyCode.Escape);
		tap ("style18");
		tap ("style35");
		Assert.True (shows ("\"Not enough coins to unlock this location\""));
		Assert.True (shows ("loc_popup_bg"));
		tap ("style36");
		Host.press (KeyCode.Escape);
		tap ("style17");
		tap ("style33");
		Assert.True (shows ("\"Not enough coins to unlock radar\""));
		Assert.Equal (0, pref ("radar"));
		Assert.Equal (0, pref ("location"));
		Assert.Equal (499, pref ("coins"));
	}

	[Fact]
	public void unpaid_remove_ads_purchase_leaves_ads_and_owned_purchases_are_restored () {
		menu ();
		tap ("style17");
		tap ("style32");
		Assert.Equal (1, times ("purchase of no_ads, unpaid"));
		// A frame after the unpaid purchase, Purchase.is_clicked is cleared, so the second tap
		// starts a new purchase and the count reaches 2.
		Host.frame ();
		Assert.False (Purchase.is_clicked);
		Assert.Equal (0, pref ("no_ads"));
		tap ("style32");
		Assert.Equal (2, times ("purchase of no_ads, unpaid"));

		launch ();
		// The store reports no_ads as owned after this relaunch, and within 0.2 seconds the
		// restore sets the pref.
		GoogleIAB.owned.Add ("no_ads");
		wait (.2f);
		Assert.Equal (1, pref ("no_ads"));
	}

	[Fact]
	public void ads_show_unless_removed () {
		menu ();
		Assert.Equal (1, times ("Ads: banner shown"));
		PlayerPrefs.SetInt ("no_ads", 1);
		menu ();
		// The count is still 1 across both launches, so the second launch, with ads removed,
		// showed no banner.
		Assert.Equal (1, times ("Ads: banner shown"));
		Assert.Equal (1, times ("Ads: interstitial requested"));
	}

	[Fact]
	public void facebook_logs_in_shares_and_pays_100_coins_then_shares_straight_away () {
		menu ();
		tap ("style7");
		wait (.2f);
		Assert.Equal (1, times ("Facebook: login"));
		Assert.Equal (1, times ("Facebook: share"));
		Assert.Equal (100, pref ("coins"));
		// Already logged in, the second tap shares straight away. The login count stays 1 and the
		// reward adds another 100 coins.
		tap ("style7");
		wait (.2f);
		Assert.Equal (1, times ("Facebook: login"));
		Assert.Equal (200, pref ("coins"));
	}

	[Fact]
	public void twitter_login_pays_50_coins_and_posts () {
		menu ();
		tap ("style8");
		wait (.2f);
		Assert.Equal (50, pref ("coins"));
		Assert.Equal (1, times ("Twitter: post Play"));
	}

	[Fact]
	public void play_games_signs_in_then_shows_the_leaderboards () {
		menu ();
		tap ("style9");
		// The leaderboards wait for the sign-in to finish, so nothing shows until the simulated
		// time passes. A second tap reuses that sign-in.
		Assert.Equal (0, times ("showing the leaderboards"));
		wait (.2f);
		Assert.Equal (1, times ("showing the leaderboards"));
		Assert.False (GameCenter.show_leaderboard);
		tap ("style9");
		wait (.2f);
		Assert.Equal (1, times ("Play Games: sign in"));
		Assert.Equal (2, times ("showing the leaderboards"));
	}

	[Fact]
	public void rate_and_more_games_open_the_store () {
		menu ();
		tap ("style2");
		// Only the store URL prefix is checked, not the id that follows it.
		Assert.Equal (1, times ("Application.OpenURL: https://play.google.com/store/apps/details?id="));
		tap ("style3");
		Assert.Equal (1, times ("Application.OpenURL: https://play.google.com/store/apps/dev?id="));
	}

	[Fact]
	public void exit_dialog_and_escape () {
		menu ();
		tap ("style4");
		Assert.True (shows ("background4"));
		tap ("style27");
		Assert.True (shows ("logo"));
		// Escape on the menu opens the same exit dialog as style4.
		Host.press (KeyCode.Escape);
		Assert.True (shows ("background4"));
		tap ("style26");
		Assert.True (Host.quit);
		Assert.Equal (1, times ("Application.Quit"));
	}

	[Fact]
	public void escape_goes_back_a_screen () {
		menu ();
		tap ("style17");
		Host.press (KeyCode.Escape);
		Assert.True (shows ("logo"));
		to_guns ();
		tap ("style29");
		Assert.True (shows ("gun2"));
		Host.press (KeyCode.Escape);
		Assert.True (shows ("background1"));
		tap ("style10");
		Assert.True (shows ("mapBG"));
		Host.press (KeyCode.Escape);
		Assert.True (shows ("background1"));
		tap ("style10");
		tap ("style37");
		Assert.True (shows ("gun1"));
		// Escape from the gun screen lands on background1, as it did from gun2, so a second Escape
		// reaches the menu logo.
		Host.press (KeyCode.Escape);
		Host.press (KeyCode.Escape);
		Assert.True (shows ("logo"));
	}
}
