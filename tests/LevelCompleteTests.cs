/*
 * Parks the car after Play and checks the level-complete panel, the stars saved per mode and
 * level, the unlock of the next level and the extra buttons; prefs are set before Play because the
 * scene reads them when it loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelCompleteTests : Game
{
	[Fact]
	public void ParkingCompletesTheLevelWithTimesStarsAndUnlock()
	{
		Play();
		Park();
		Assert.True(Shown("Panel2"));
		Assert.False(Shown("Panel0"));
		// YourTime shows the time left: Park runs in the first frames, so about 119.9 s of the 120
		// s Beginner clock remain, shown as 01:59.
		Assert.Equal("01:12", Get<Text>("TargetTime").text);
		Assert.Equal("01:59", Get<Text>("YourTime").text);
		Assert.True(Shown("Star2"));
		// Stars are saved under the mode digit followed by the level index: "00" here, "10" and
		// "20" in the Advance and Pro tests.
		Assert.Equal(3, PlayerPrefs.GetInt("00"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelBeginner"));
		Assert.False(Shown("BtnCarSelection"));
		Assert.Contains("sound: level_complete", Out);
		Run("press commonBtnEvents LevelComplete", "wait 1");
		Assert.Equal("Loading", Player.sceneName);
		Run("wait 2.1");
		Assert.Equal("1", Player.sceneName);
		Assert.Equal("Beginner", Find("Level1").transform.parent.name);
	}

	[Fact]
	public void AdvanceWithLittleTimeLeftGetsFewerStarsAndSavesThem()
	{
		Play(mode: 1);
		Run("wait 40");
		Park();
		Assert.True(Shown("Star1"));
		Assert.False(Shown("Star2"));
		Assert.Equal(2, PlayerPrefs.GetInt("10"));
		Assert.Equal("01:10", Get<Text>("TargetTime").text);
	}

	[Fact]
	public void ProStarsFollowItsShares()
	{
		Play(mode: 2);
		Run("wait 38.5");
		Park();
		Assert.True(Shown("Star0"));
		Assert.False(Shown("Star1"));
		Assert.Equal(1, PlayerPrefs.GetInt("20"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		PlayerPrefs.SetInt("LevelBeginner", 3);
		Play(level: 1);
		Park();
		Assert.Equal(3, PlayerPrefs.GetInt("LevelBeginner"));
		Assert.False(Shown("Simple"));
		Assert.False(Shown("AllComplete"));
	}

	[Fact]
	public void CarSelectionButtonAfterOddLevels()
	{
		PlayerPrefs.SetInt("LevelBeginner", 1);
		Play(level: 1);
		Park();
		Assert.True(Shown("BtnCarSelection"));
		Run("press commonBtnEvents CarSelection");
		Assert.Equal("CarSelection", Player.sceneName);
	}

	/// <summary>
	/// Saved progress equals the played level, so it grows by one; only level 9, the last of ten,
	/// shows AllComplete instead of Simple.
	/// </summary>
	[Theory]
	[InlineData(8, "Simple", "AllComplete")]
	[InlineData(9, "AllComplete", "Simple")]
	public void AllLevelsCompleteShowsOnlyAfterTheLastLevel(int level, string shown, string hidden)
	{
		PlayerPrefs.SetInt("LevelBeginner", level);
		Play(level: level);
		Park();
		Assert.True(Shown(shown));
		Assert.False(Shown(hidden));
		Assert.Equal(level + 1, PlayerPrefs.GetInt("LevelBeginner"));
	}
}
