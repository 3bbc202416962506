/*
 * Checks the rewarded-video offer (Panel5) after time runs out or a crash, what follows declining,
 * closing or missing it, and the rewind and no-collision spell after watching.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests : Game
{
	static GameManager Manager { get { return Get<GameManager>("LevelManager"); } }

	/// <summary>
	/// After one frame the Pro clock holds 79.98 s, shown as 01:19; 80 s later it is at 0 and the
	/// offer is open.
	/// </summary>
	void TimeUp()
	{
		Play(mode: 2);
		Run("frames 1");
		Assert.Equal("01:19", Get<Text>("Clock").text);
		Run("wait 80");
		Assert.True(Shown("Panel5"));
		Assert.Equal(0, Manager.game_timer);
	}

	[Fact]
	public void TimeUpOffersTheVideoThenShowsTimeUp()
	{
		TimeUp();
		Run("wait 5");
		Assert.Equal("4", Get<Text>("RewardCountdown").text);
		Assert.Equal(0.5f, Get<Image>("RewardCircle").fillAmount, 1);
		// By 10.1 s after the half-way check the offer has given way to the time-up panel, and no
		// fail sound plays.
		Run("wait 5.1");
		Assert.True(Shown("Panel4"));
		Assert.Equal("00:00", Manager.your_time_text[0].text);
		Assert.Equal("01:04", Manager.target_time_text[0].text);
		Assert.DoesNotContain("sound: level_fail", Out);
	}

	[Fact]
	public void RewardedCloseAfterTimeUpShowsTimeUpAtOnce()
	{
		TimeUp();
		Run("press commonBtnEvents RewardedClose");
		Assert.True(Shown("Panel4"));
	}

	[Fact]
	public void WatchingTheVideoAfterTimeUpGivesTenSeconds()
	{
		TimeUp();
		Run("press commonBtnEvents WatchVideo", "wait 1");
		Assert.True(Shown("Panel0"));
		// The ten extra seconds less the one waited leave just under 9 s, shown as 00:08.
		Assert.Equal("00:08", Get<Text>("Clock").text);
		Run("touch Car0 CheckPoint0", "frames 5", "hit Car0 Traffic", "press commonBtnEvents WatchVideo");
		Run("press commonBtnEvents RewardedRewind", "frames 2", "press commonBtnEvents RewardedRewindUp");
		// Two rewound frames do not reach the checkpoint touch five frames back, so it still
		// counts.
		Assert.Equal(1, GameManager.checkpoint_counts);
		Run("press commonBtnEvents RewardedPlay", "wait 9");
		Assert.True(Shown("Panel5"));
	}

	[Fact]
	public void CrashOffersTheVideoThenFails()
	{
		Play();
		Run("hit Car0 Traffic");
		Assert.True(Shown("Panel5"));
		float left = Manager.game_timer;
		Run("wait 10.1");
		// The clock stays frozen while the crash offer runs.
		Assert.Equal(left, Manager.game_timer);
		Assert.True(Shown("Panel3"));
		Assert.Contains("sound: level_fail", Out);
		Assert.False(Get<EVP.VehicleAudio>("Car0").enabled);
	}

	[Fact]
	public void CrashWithNoVideoFailsAtOnce()
	{
		Play();
		Run("press videoFail", "hit Car0 Traffic");
		Assert.True(Shown("Panel3"));
		Assert.Contains("sound: level_fail", Out);
	}

	[Fact]
	public void VideoAfterCrashRewindsThenPlaysWithoutCollisions()
	{
		Play();
		Run("wait 1.1", "touch Car0 CheckPoint0", "frames 5", "hit Car0 Traffic", "press commonBtnEvents WatchVideo");
		Assert.True(Shown("Panel6"));
		Assert.Equal(1, GameManager.checkpoint_counts);
		Run("press commonBtnEvents RewardedRewind", "frames 2");
		Assert.Equal(1, GameManager.checkpoint_counts);
		Assert.True(Get<CurrentCheckPoint>("CheckPoint0").is_true);
		Run("frames 8", "press commonBtnEvents RewardedRewindUp");
		// Ten rewound frames reach back before the checkpoint touch, so the count returns to 0.
		Assert.Equal(0, GameManager.checkpoint_counts);
		Assert.False(RewindManager.RewindStarted);
		Assert.Equal("CheckPoint0", Get<LookAtTarget>("Arrow").tar.name);
		Run("frames 1");
		Assert.True(Get<BoxCollider>("CheckPoint0").enabled);
		Run("press commonBtnEvents RewardedPlay", "hit Car0 Traffic");
		// While RewindClock shows, for ten seconds, a crash is ignored; after that it opens the
		// offer again.
		Assert.True(Shown("Panel0"));
		Assert.True(Shown("RewindClock"));
		Run("wait 10");
		Assert.False(Shown("RewindClock"));
		Run("hit Car0 Traffic");
		Assert.True(Shown("Panel5"));
	}
}
