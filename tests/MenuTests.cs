/*
 * Checks the main menu against saved prefs at start, then the language, sound and steering
 * choices, the mode buttons, the panels, quitting and the outside links, each in both PlayerPrefs
 * and what the scene shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	/// <summary>
	/// The panel has a child for each language index, and the child at the given index is active
	/// when that language shows.
	/// </summary>
	static bool LanguageShown(string panel, int language)
	{
		return Find(panel).transform.GetChild(language).gameObject.activeSelf;
	}

	[Fact]
	public void MainMenuOpensWithSavedLanguageSoundAndProgress()
	{
		PlayerPrefs.SetInt("Language", 1);
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("LevelBeginner", 3);
		PlayerPrefs.SetInt("LevelAdvance", 2);
		PlayerPrefs.SetInt("LevelPro", 1);
		Program.Start("MainMenu");
		Assert.True(LanguageShown("Main", 1));
		Assert.False(LanguageShown("Main", 0));
		Assert.True(Get<AudioSource>("ThemeMusic").mute);
		Assert.Equal("sound_off", Get<Image>("Sound").sprite.name);
		// Each mode shows its saved progress out of ten levels.
		Assert.Equal("3 / 10", Get<Text>("Beginner").text);
		Assert.Equal("2 / 10", Get<Text>("Advance").text);
		Assert.Equal("1 / 10", Get<Text>("Pro").text);
		// With Sound saved as 0 nothing plays, so no "sound: " line is printed.
		Assert.DoesNotContain("sound: ", Out);
	}

	[Fact]
	public void LanguageChoiceSavesShowsAndPlaysItsMusic()
	{
		Program.Start("MainMenu");
		Run("press setLanguage Turkish");
		Assert.Equal(2, PlayerPrefs.GetInt("Language"));
		Assert.True(LanguageShown("Main", 2));
		Assert.False(LanguageShown("Main", 0));
		Run("press btnEvents Settings");
		Assert.True(LanguageShown("Settings", 2));
		// Dropping "\r" lets the check hold where lines end in "\r\n"; the chosen language's theme
		// is the last sound played.
		Assert.EndsWith("sound: theme_turkish\n", Out.Replace("\r", ""));
		Run("press setLanguage French");
		// A French press leaves both the saved language and the shown Settings child at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Language"));
		Assert.True(LanguageShown("Settings", 2));
	}

	[Fact]
	public void SoundButtonMutesUnmutesAndSaves()
	{
		Program.Start("MainMenu");
		Run("press soundCheck");
		Assert.True(Get<AudioSource>("ThemeMusic").mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("sound_off", Get<Image>("Sound").sprite.name);
		Run("press soundCheck");
		Assert.False(Get<AudioSource>("ThemeMusic").mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("sound_on", Get<Image>("Sound").sprite.name);
	}

	[Fact]
	public void SteeringChoiceIsSavedAndBackToMain()
	{
		Program.Start("MainMenu");
		Run("press btnEvents Settings", "press SetSteeringValue 2");
		Assert.Equal(2, PlayerPrefs.GetInt("SteerValue"));
		Assert.True(Shown("Main"));
		Assert.False(Shown("Settings"));
		Run("press btnEvents Settings", "press SetSteeringValue 5");
		// A steering value of 5 is not taken: the saved 2 stays and Settings remains open.
		Assert.Equal(2, PlayerPrefs.GetInt("SteerValue"));
		Assert.True(Shown("Settings"));
	}

	[Theory]
	[InlineData("Bigner", 0)]
	[InlineData("Advance", 1)]
	[InlineData("Pro", 2)]
	public void ModeButtonSavesModeAndOpensLevelSelection(string button, int mode)
	{
		Program.Start("MainMenu");
		Run("press btnEvents " + button);
		Assert.Equal(mode, PlayerPrefs.GetInt("LevelMode"));
		Assert.Equal("LevelSelection", Player.sceneName);
	}

	[Fact]
	public void PanelsExitAndQuit()
	{
		Program.Start("MainMenu");
		Run("press btnEvents Settings");
		Assert.True(Shown("Settings"));
		Run("press btnEvents Cross");
		Assert.True(Shown("Main"));
		Run("press btnEvents Exit");
		// Opening the exit panel first shows an interstitial ad.
		Assert.EndsWith("ad: interstitial test-interstitial-start\n", Out.Replace("\r", ""));
		Assert.True(Shown("Exit"));
		Assert.False(Shown("Main"));
		Run("press btnEvents No");
		Assert.True(Shown("Main"));
		Assert.False(Shown("Exit"));
		Run("press btnEvents Exit", "press btnEvents Yes");
		Assert.True(Player.quit);
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		Program.Start("MainMenu");
		Run("press btnEvents MoreApps", "press btnEvents RateUs", "press btnEvents Feedback");
		Run("press btnEvents Bigner", "press MoreApps");
		Play();
		Run("press commonBtnEvents 1", "press commonBtnEvents 2", "press commonBtnEvents 3", "press commonBtnEvents RateUs");
		// Expected order: the three main-menu links, the MoreApps page from level selection, then
		// the play scene's three game links and RateUs.
		Assert.Equal(new[]
		{
			AGameUtils.publisher_page, AGameUtils.store_page, "mailto:" + AGameUtils.feedback_mail + "?subject=Feedback",
			AGameUtils.publisher_page,
			"https://play.google.com/store/apps/details?id=com.galvetra.downhill.snow.busdriver",
			"https://play.google.com/store/apps/details?id=com.galvetra.car.transporter.truck.driver",
			"https://play.google.com/store/apps/details?id=com.galvetra.city.zoo.animal.rescue.truck",
			AGameUtils.store_page,
		}, Opened());
	}
}
