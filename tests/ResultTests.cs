/*
 * Tests of the result screen after a race: win or loss against the level target, level advance and
 * its cap, ads and NoAds, the rate box, the leave buttons that bank the score as money, quests 12
 * and 13, the rewarded video and the Facebook share. ShowResult sets driftScore and calls
 * ShowResultScreen directly on the race started by StartRace, keeping the manager in result.
 */
using AppodealAds.Unity.Api;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResultTests : GameTest
{
    ResultDriftManager result;

    void ShowResult(int score)
    {
        result = Find<ResultDriftManager>();
        PlayerDrift.driftScore = score;
        result.ShowResultScreen();
    }

    [Fact]
    public void ScoreAtTheTargetWinsAndAdvancesTheLevelAndOneBelowLoses()
    {
        Params.currentDriftLevel = 2;
        StartRace();
        // One point under the target loses: only the back path is offered, and the level stays 2.
        ShowResult(Params.currentDriftTarget - 1);
        Assert.True(result.resultScreen.activeSelf);
        Assert.True(result.backBtnObj.activeSelf);
        Assert.False(result.nextBtn.activeSelf);
        Assert.Equal(2, Params.currentDriftLevel);
        Assert.Equal("lose", result.resultAnim.trigger);

        // A second call with 12 wins at level 2. The level becomes 3 and is saved, sent to
        // analytics and Social, and the interstitial and bottom banner are shown.
        ShowResult(12);
        Assert.True(result.nextBtn.activeSelf);
        Assert.False(result.restartBtn.activeSelf);
        Assert.Equal(3, Params.currentDriftLevel);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentDriftLevel"));
        Assert.Equal(3, DevToDev.Analytics.levels[DevToDev.Analytics.levels.Count - 1]);
        Assert.Equal(3, Social.reports[Social.reports.Count - 1].value);
        Assert.Contains(Appodeal.INTERSTITIAL, Appodeal.shown);
        Assert.Contains(Appodeal.BANNER_BOTTOM, Appodeal.shown);
    }

    [Fact]
    public void LevelStopsAdvancingPastTheLevelAmount()
    {
        // Level 3 is already past the amount of 2, so a win still shows Next but neither raises
        // nor saves the level.
        Params.driftLevelAmount = 2;
        Params.currentDriftLevel = 3;
        StartRace();
        ShowResult(100);
        Assert.True(result.nextBtn.activeSelf);
        Assert.Equal(3, Params.currentDriftLevel);
        Assert.False(PlayerPrefs.HasKey("CurrentDriftLevel"));
    }

    [Fact]
    public void NoAdsKeepsTheInterstitialAndBannerOff()
    {
        PlayerPrefs.SetInt("NoAds", 1);
        StartRace();
        ShowResult(0);
        Assert.Empty(Appodeal.shown);
    }

    [Fact]
    public void RateBoxOpensOnTheTenthResultOnly()
    {
        StartRace();
        for (int i = 1; i <= 11; i++)
        {
            ShowResult(0);
            // The rate box opens on the tenth result and still counts one after the eleventh.
            Assert.Equal(i >= 10 ? 1 : 0, PaperPlaneTools.RateBox.Instance.shownCount);
        }
    }

    [Theory]
    [InlineData("RestartScene", "Drift")]
    [InlineData("LoadMainMenu", "Main_menu")]
    [InlineData("NextLevel", "Drift_list")]
    public void LeavingCountsTheCoinsIntoMoneyAndLoadsTheNextScene(string button, string scene)
    {
        PlayerStats.money = 500;
        PlayerPrefs.SetInt("startTime", 15);
        StartRace();
        ShowResult(30);
        // Each button is called by name through reflection. The score of 30 feeds quest 1 and
        // CollectMoney_12 at once. Money then becomes 500 + 30 = 530 once saved, and
        // Params.startTime takes the stored 15.
        typeof(ResultDriftManager).GetMethod(button).Invoke(result, null);
        Assert.Equal(30, Quests.currentQuest_1);
        Assert.Equal(30, PlayerPrefs.GetInt("CollectMoney_12"));

        Scenes.RunUntil(() => PlayerPrefs.GetInt("Money") > 0, 2);
        Scenes.Run(Scenes.frame);
        Assert.Equal(530, PlayerStats.money);
        Assert.Equal(530, PlayerPrefs.GetInt("Money"));
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(15, Params.startTime);
        if (scene == "Drift")
        {
            Assert.Equal("530", Find<ResultDriftManager>().moneyUI.text);
        }
    }

    [Fact]
    public void QuestsTwelveAndThirteenAddUpAcrossResultsAndCompleteAtTheirTarget()
    {
        // Quest 12 starts 10 short of its target, so a score of 10 completes it exactly and sets
        // Notify. Quest 13 only adds up: 100 + 10 = 110.
        PlayerPrefs.SetInt("CollectMoney_12", Quests.completeQuest_12 - 10);
        PlayerPrefs.SetInt("CollectMoney_13", 100);
        StartRace();
        ShowResult(10);
        result.LoadMainMenu();

        Assert.True(PlayerPrefs.HasKey("CompleteQuest_12"));
        Assert.Equal(Quests.completeQuest_12, Quests.currentQuest_12);
        Assert.Equal(1, PlayerPrefs.GetInt("Notify"));
        Assert.False(PlayerPrefs.HasKey("CompleteQuest_13"));
        Assert.Equal(110, PlayerPrefs.GetInt("CollectMoney_13"));
    }

    [Fact]
    public void RewardedVideoDoublesTheShownScoreAndHidesTheButton()
    {
        StartRace();
        ShowResult(12);
        result.ShowAds();
        Assert.False(result.doubleRewardBtn.activeSelf);
        // The button hides at once, and the shown score doubles from 12 to 24 within 1.1 seconds.
        Scenes.Run(1.1f);
        Assert.Equal("24", result.scoreText.text);
    }

    [Fact]
    public void ShareSendsTheStoreLinkAndLogsTheEvent()
    {
        StartRace();
        Find<ResultDriftManager>().FBShare();
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", FB.sharedLinks[FB.sharedLinks.Count - 1].ToString());
        Assert.Equal("Share Facebook", FB.loggedEvents[FB.loggedEvents.Count - 1]);
    }
}
