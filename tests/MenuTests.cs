using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void first_launch_writes_defaults_and_later_launches_keep_progress () {
		menu ();
		Assert.Equal (1, pref ("check_point"));
		Assert.Equal (1, pref ("gun_no"));
		Assert.Equal (1, pref ("sound"));
		Assert.True (PlayerPrefs.HasKey ("no_ads"));
		Assert.Equal (0, pref ("coins"));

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
}
