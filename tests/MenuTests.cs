/*
 * Tests of the Main_menu scene: quest progress and claiming, the first-play tutorial, paid shop
 * items, the frame-time label, the language font, slide layout and the countdown timer. Prefs and
 * statics are set before Scenes.Load because the scene reads them while it loads. Time moves only
 * through Scenes.Run and Engine.Frame.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void QuestsShowProgressRewardsAndClaims()
    {
        // Stored level 4 shows as 3 / 5 on quest 5. Quest 1 is complete but unclaimed, so its
        // claim button shows. Quest 2 is complete and claimed, so its done mark shows. Quest 3 is
        // neither, so it keeps its reward icon.
        PlayerPrefs.SetInt("CurrentDriftLevel", 4);
        PlayerPrefs.SetInt("CompleteQuest_1", 1);
        PlayerPrefs.SetInt("CompleteQuest_2", 1);
        PlayerPrefs.SetInt("ClaimQuestReward_2", 1);
        Scenes.Load("Main_menu");
        QuestManager quests = Find<QuestManager>();

        Assert.Equal("3 / 5", quests.questProgress_5.text);
        Assert.Equal("300", quests.rewardCount_1.text);
        Assert.False(quests.reward_1.activeSelf);
        Assert.True(quests.claimReward_1.activeSelf);
        Assert.False(quests.claimReward_2.activeSelf);
        Assert.True(quests.completeReward_2.activeSelf);
        Assert.Equal("100 / 100", quests.questProgress_2.text);
        Assert.True(quests.reward_3.activeSelf);

        // Money starts at 0 from the base constructor, so claiming gives exactly the 300 shown and
        // saves it.
        quests.ClaimReward_1();
        Assert.Equal(300, PlayerStats.money);
        Assert.Equal(300, PlayerPrefs.GetInt("Money"));
        Assert.False(quests.claimReward_1.activeSelf);
        Assert.True(quests.completeReward_1.activeSelf);
    }

    [Fact]
    public void TutorialPopsUpOnceOnFirstPlay()
    {
        Scenes.Load("Main_menu");
        TutorialManager tutorial = Find<TutorialManager>();
        // The popup appears between 2.9 and 3.1 seconds after load. Once closed, a reload run for
        // 4 seconds shows none.
        Scenes.Run(2.9f);
        Assert.False(tutorial.tutorPopup.activeSelf);
        Scenes.Run(0.2f);
        Assert.True(tutorial.tutorPopup.activeSelf);

        tutorial.CloseTutorial();
        Assert.False(tutorial.tutorPopup.activeSelf);
        Scenes.Load("Main_menu");
        Scenes.Run(4);
        Assert.False(Find<TutorialManager>().tutorPopup.activeSelf);
    }

    [Fact]
    public void ShopGrantsOnlyWhatIsPaidAndRefusesRestoreOffApple()
    {
        Scenes.Load("Main_menu");
        Purchaser shop = Find<Purchaser>();

        // Without PayNextPurchase, neither item is granted. The test calls it once before each buy
        // that should succeed.
        shop.Buy10000Coins();
        shop.BuyNoAds();
        Assert.Equal(0, PlayerStats.money);
        Assert.False(PlayerPrefs.HasKey("NoAds"));

        UnityEngine.Purchasing.UnityPurchasing.PayNextPurchase();
        shop.Buy10000Coins();
        Assert.Equal(10000, PlayerPrefs.GetInt("Money"));
        UnityEngine.Purchasing.UnityPurchasing.PayNextPurchase();
        shop.BuyNoAds();
        Assert.True(PlayerPrefs.HasKey("NoAds"));

        StringWriter log = new StringWriter();
        // Output is captured to read the log, then sent back to standard output with AutoFlush so
        // later writes are not held in a buffer. The base sets the platform to Android, so restore
        // fails.
        System.Console.SetOut(log);
        shop.RestorePurchases();
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", log.ToString());
    }

    [Fact]
    public void FpsCounterShowsTheSmoothedFrameTime()
    {
        Scenes.Load("Main_menu");
        // 300 steps of 0.02 s let the smoothing settle: 0.02 s is 20.0 ms, and 1 / 0.02 is 50 fps.
        for (int i = 0; i < 300; i++)
        {
            Engine.Frame(0.02f);
        }
        Assert.Equal("20.0 ms (50 fps)", GUI.label);
    }

    [Fact]
    public void RussianSystemGetsTheRobotoFont()
    {
        Application.systemLanguage = SystemLanguage.Russian;
        Scenes.Load("Main_menu");
        // The language is reset straight after the load because the font is chosen while loading.
        // The next English load leaves the font null.
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal("Roboto-BlackItalic", Find<FontManager>().GetComponent<Text>().font.name);

        Scenes.Load("Main_menu");
        Assert.Null(Find<FontManager>().GetComponent<Text>().font);
    }

    [Fact]
    public void SlidesFitTheScreenAspect()
    {
        Camera.main.aspect = 1080f / 2220f;
        Scenes.Load("Main_menu");
        ScaleManager scale = Find<ScaleManager>();
        Assert.Equal(370, scale.slide1.transform.localPosition.y);
        Assert.Equal(-370, scale.slide2.transform.localPosition.y);
        Assert.Equal(1.16f, scale.slide2.transform.localScale.x);
    }

    [Fact]
    public void TimerCountsDownStopsAndResetsToTen()
    {
        Scenes.Load("Main_menu");
        Timer timer = Find<Timer>();
        timer.StartTimer();
        // From 10, 2.05 seconds shows 8. Stopping freezes it, and reset then start shows 10 at
        // once.
        Scenes.Run(2.05f);
        Assert.Equal("8", timer.timer.text);

        timer.StopTimer();
        Scenes.Run(2);
        Assert.Equal("8", timer.timer.text);

        timer.ResetTimer();
        timer.StartTimer();
        Assert.Equal("10", timer.timer.text);
    }
}
