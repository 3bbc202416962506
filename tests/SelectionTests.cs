/*
 * Checks level and car selection against saved progress, and the two-second delay of Loading
 * before play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : Game
{
	[Fact]
	public void LevelSelectionShowsLocksStarsAndOpensUnlockedLevels()
	{
		PlayerPrefs.SetInt("LevelMode", 1);
		PlayerPrefs.SetInt("LevelAdvance", 2);
		PlayerPrefs.SetInt("11", 2);
		Program.Start("LevelSelection");
		Assert.False(Shown("Lock2"));
		// With Advance progress 2, Lock2 is hidden and Lock3 shown.
		Assert.True(Shown("Lock3"));
		Transform level1 = Find("Level1").transform;
		Assert.True(level1.GetChild(1).gameObject.activeSelf);
		Assert.False(level1.GetChild(2).gameObject.activeSelf);
		Assert.False(Find("Level0").transform.GetChild(0).gameObject.activeSelf);
		// A press on locked level 3 does nothing; open level 2 is saved as the current level and
		// CarSelection opens.
		Run("press loadNextLevel 3");
		Assert.Equal("LevelSelection", Player.sceneName);
		Run("press loadNextLevel 2");
		Assert.Equal("CarSelection", Player.sceneName);
		Assert.Equal(2, LevelSelection.current_levels_adv);
	}

	[Fact]
	public void LevelSelectionBackToMainMenu()
	{
		Program.Start("LevelSelection");
		Run("press backBtn");
		Assert.Equal("MainMenu", Player.sceneName);
	}

	[Fact]
	public void CarSelectionWrapsLocksAndPlays()
	{
		PlayerPrefs.SetInt("LevelBeginner", 2);
		Program.Start("CarSelection");
		Assert.Equal("Level 2", Get<Text>("CarText").text);
		Assert.True(Shown("Play"));
		Run("press btnRight");
		Assert.Equal("Level 4", Get<Text>("CarText").text);
		// Progress 2 leaves the "Level 4" car locked, so Lock shows instead of Play.
		Assert.False(Shown("Play"));
		Assert.True(Shown("Lock"));
		Run("press btnLeft", "press btnLeft", "press btnLeft");
		Assert.Equal("Level 8", Get<Text>("CarText").text);
		Run("press btnRight");
		Assert.Equal("Level 1", Get<Text>("CarText").text);
		Run("press btnRight");
		Assert.True(Shown("Play"));
		Run("press btnEvents play");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		Assert.Equal("Loading", Player.sceneName);
	}

	[Fact]
	public void CarSelectionBackToMainMenu()
	{
		Program.Start("CarSelection");
		Run("press btnEvents back");
		Assert.Equal("MainMenu", Player.sceneName);
	}

	[Fact]
	public void LoadingOpensThePlaySceneOnceAfterTwoSeconds()
	{
		Program.Start("Loading");
		// The play scene opens between 1.9 s and 2.1 s after Loading starts.
		Run("wait 1.9");
		Assert.Equal("Loading", Player.sceneName);
		Run("wait 0.2");
		Assert.Equal("1", Player.sceneName);
		Assert.True(Shown("LevelManager"));
	}
}
