using UnityEngine;
using Xunit;

public class LevelCompleteTests : Game
{
	[Fact]
	public void AdvanceWithLittleTimeLeftGetsFewerStarsAndSavesThem()
	{
		Play(mode: 1);
		Run("wait 40");
		Park();
		Assert.True(Shown("Star1"));
		Assert.False(Shown("Star2"));
		Assert.Equal(2, PlayerPrefs.GetInt("10"));
	}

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
