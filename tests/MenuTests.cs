using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void MainMenuOpensWithSavedLanguageSoundAndProgress()
	{
		PlayerPrefs.SetInt("Language", 1);
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("LevelBeginner", 3);
		PlayerPrefs.SetInt("LevelAdvance", 2);
		PlayerPrefs.SetInt("LevelPro", 1);
		Program.Start("MainMenu");
		Assert.Equal("Chinese", Find("Main").transform.GetChild(1).name);
		Assert.True(Find("Main").transform.GetChild(1).gameObject.activeSelf);
		Assert.False(Find("Main").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Get<AudioSource>("ThemeMusic").mute);
		Assert.Equal("sound_off", Get<Image>("Sound").sprite.name);
		Assert.Equal("3 / 10", Get<Text>("Beginner").text);
		Assert.Equal("2 / 10", Get<Text>("Advance").text);
		Assert.Equal("1 / 10", Get<Text>("Pro").text);
		Assert.DoesNotContain("sound: ", Out);
	}
}
