/*
 * Plays the social and store screens through Commands and checks the text lines they print, such
 * as [twitter], [facebook], [ad] and OpenURL. Each test starts on a fresh save folder, and EndRun,
 * which MenuTests also uses, plays a run through to the screens after it. GoogleIAB.paid is a
 * static switch that decides whether a purchase goes through, so the test that sets it puts it
 * back.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Twitter, Facebook, the store and the ad, played through typed commands.
public class SocialTests
{
	static Commands NewGame()
	{
		return new Commands(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid()));
	}

	static T Find<T>(string tag) where T : Component
	{
		return GameObject.FindWithTag(tag).GetComponent<T>();
	}

	// Plays a run, as a player who takes the turns for so many seconds and then none: the runner
	// dies at the next wall it meets, and the ad comes.
	internal static string EndRun(Commands game, float seconds = 0)
	{
		// PlayAgain when the end-of-run screen offers it, otherwise Play from the main menu.
		if (game.Run("click PlayAgain").StartsWith("no button"))
			game.Run("click Play");
		game.Run("wait 2");
		TrackTests.Play(game, seconds, "right");
		string screen = game.Run("wait 1");
		// Waits a second at a time while the score panel shows, giving up after 120 s.
		for (int i = 0; i < 120 && screen.Contains("ScorePanel"); i++)
			screen = game.Run("wait 1");
		return screen;
	}

	[Fact]
	public void FollowingOnTwitterAndPostingToFacebookPay250OnceEach()
	{
		Commands game = NewGame();
		game.Run("click MoreCoins");
		// The first click logs in and the second follows, paying 250 and setting Twitter's reward
		// to 0 so it is not paid again.
		Assert.Contains("[twitter] logged in", game.Run("click FollowUsOnTwitter"));
		string followed = game.Run("click FollowUsOnTwitter");
		Assert.Contains("screens: MoreCoinsMenu, TwitterAccountFollowed", followed);
		Assert.Contains("Cash: 250 | TwitterMoonshines: 0", followed);
		game.Run("wait 3");
		// After the follow, further clicks print nothing for Twitter.
		Assert.DoesNotContain("[twitter]", game.Run("click FollowUsOnTwitter"));

		// Facebook likewise asks for permission first and pays 250 on the post, taking cash to
		// 500.
		Assert.Contains("[facebook] publish permissions granted", game.Run("click PostToFacebook"));
		string posted = game.Run("click PostToFacebook");
		Assert.Contains("PostingToFacebookSucceeded", posted);
		Assert.Contains("Cash: 500 | TwitterMoonshines: 0 | FacebookMoonshines: 0", posted);
		game.Run("wait 3");
		string again = game.Run("click PostToFacebook");
		Assert.DoesNotContain("[facebook]", again);
		Assert.Contains("Cash: 500", again);
	}

	[Fact]
	public void APackIsAddedOnlyWhenPaid()
	{
		Commands game = NewGame();
		game.Run("click MoreCoins");
		string unpaid = game.Run("click Buy2500");
		Assert.Contains("moonshines2500 not paid", unpaid);
		// Unpaid, the pack adds nothing and cash stays 0.
		Assert.Contains("Cash: 0", unpaid);
		GoogleIAB.paid = true;
		try
		{
			Assert.Contains("Cash: 25000", game.Run("click Buy25000"));
		}
		finally
		{
			// Reset in finally so that a failed assert cannot leave purchases paid for later
			// tests.
			GoogleIAB.paid = false;
		}
	}

	[Fact]
	public void TheScoreIsTweetedFromTheEndOfRunAfterLoggingIn()
	{
		Commands game = NewGame();
		Assert.Contains("screens: EndGameMenu", EndRun(game));
		Assert.Contains("[twitter] logged in", game.Run("click TweetScore"));
		string posted = game.Run("click TweetScore");
		Assert.Contains("screens: EndGameMenu, PostToTwitterSuccessful", posted);
		Assert.Contains("[twitter] done: status \"I got ", posted);
	}

	[Fact]
	public void TheAdClosesIntoTheEndOfRunAndEveryFifthGameIntoRemoveAds()
	{
		Commands game = NewGame();
		PersistentPlayerDataManager data = Find<PersistentPlayerDataManager>(Tags.persistentPlayerDataManager);
		// With the counter at 3, the next run ends in the ad and the one after, the fifth game,
		// offers to remove ads.
		data.setEndGameCounter(3);
		string ad = EndRun(game);
		Assert.Contains("[ad] interstitial closed", ad);
		Assert.Contains("screens: EndGameMenu", ad);
		Assert.Contains("RemoveAdsMenu", EndRun(game));
		// Back does nothing on the offer: no ad again, and No still hides it.
		string back = game.Run("key escape");
		Assert.Contains("RemoveAdsMenu", back);
		Assert.DoesNotContain("[ad]", back);
		string no = game.Run("click No");
		Assert.Contains("screens: EndGameMenu\n", no.Replace("\r", ""));
		Assert.DoesNotContain("OpenURL", no);

		// At 9 the next game is the tenth and gets the offer again, and 40 s of turns make the run
		// pass 500 m.
		data.setEndGameCounter(9);
		Assert.Contains("RemoveAdsMenu", EndRun(game, 40));
		string yes = game.Run("click Yes");
		Assert.Contains("OpenURL https://play.google.com/", yes);
		// A 500 m run achieved an objective.
		Assert.Contains("screens: ObjectivesEndGameMenu\n", yes.Replace("\r", ""));
	}
}
