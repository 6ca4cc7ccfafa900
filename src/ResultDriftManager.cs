/*
 * Runs the end of a drift level. When the player touches the trigger, it plays the finish effect
 * and zeroes the drift timer. ShowResultScreen then shows a win or lose panel, and a win advances
 * and saves the level. The restart, menu and next-level handlers each read the score back from
 * scoreText and start two coroutines at once: CountDown updates quest progress and winds the shown
 * score to zero, while a count-up coroutine animates the money label, banks the score, resets the
 * timer and leaves the scene. Shared state lives in static Params, PlayerStats and Quests, and in
 * PlayerPrefs keys.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using System;
using Facebook.Unity;

public class ResultDriftManager : MonoBehaviour
{

    public AdsManager ads;

    [Header("GameObjects")]
    public GameObject resultScreen;
    public GameObject restartBtn;
    public GameObject nextBtn;
    public GameObject backBtnObj;
    public Transform fxPoint;
    public GameObject fxLosePrefab;
    public GameObject fxWinPrefab;

    [Header("UI elements")]
    public Text scoreText;
    public Text resultText;
    public Text rewardCount;
    public Text moneyUI;
    public Text restartText;
    public GameObject doubleRewardBtn;

    [Header("Animators")]
    public Animator finishTextAnim;
    public Animator resultAnim;

    /// <summary>
    /// Score being paid out. Each exit handler and AddDoubleReward set it from scoreText, so it is
    /// whatever the label shows at the moment of the click.
    /// </summary>
    int score;
    private void Start()
    {
        moneyUI.text = PlayerStats.money.ToString();
    }
    private void Update()
    {
    }
    /// <summary>
    /// Only objects tagged Player count. The win effect is destroyed after 3 seconds, so repeated
    /// finishes don't leave instances behind.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            FindObjectOfType<AudioManager>().Play("Finish");
            GameObject fxWinInst = Instantiate(fxWinPrefab, fxPoint.transform.position, Quaternion.Euler(180, 0, 50));
            Destroy(fxWinInst, 3);
            DriftTimer.time = 0;
        }
    }
    public void ShowAds()
    {
        ads.ShowRewarded();
    }
    /// <summary>
    /// Stops drift force, shows ads and bumps the rate counter before choosing the panel. A win
    /// needs driftScore &gt;= currentDriftTarget: with a target of 1200, a score of 1200 wins and
    /// 1199 loses.
    /// </summary>
    public void ShowResultScreen()
    {
        Params.driftAddForce = false;
        FindObjectOfType<AudioManager>().Play("Finish");
        scoreText.text = PlayerDrift.driftScore.ToString();
        ads.ShowInterStitial();
        ads.ShowBanner();
        ShowRateBox();

        if (PlayerDrift.driftScore >= Params.currentDriftTarget)
        {
            resultScreen.SetActive(true);
            resultAnim.SetTrigger("win");
            restartBtn.SetActive(false);
            nextBtn.SetActive(true);
            // The level advances while currentDriftLevel <= driftLevelAmount. With an amount of
            // 10, level 10 still becomes 11, which is saved under CurrentDriftLevel, sent to
            // analytics and reported to the leaderboard.
            if (Params.currentDriftLevel <= Params.driftLevelAmount)
            {
                Params.currentDriftLevel++;
                PlayerPrefs.SetInt("CurrentDriftLevel", Params.currentDriftLevel);
                DevToDev.Analytics.LevelUp(Params.currentDriftLevel);
                AddToLeaderboard();
            }
        }
        else
        {
            // The lose path only adds the back button; restartBtn and nextBtn keep whatever active
            // state they already had.
            resultScreen.SetActive(true);
            resultAnim.SetTrigger("lose");
            backBtnObj.SetActive(true);

        }
    }
    private void ShowRateBox()
    {
        // The counter is static and not saved here. The prompt shows only on the call that brings
        // it to exactly 10, and later calls pass that value.
        Params.rateUsCounter++;
        if (Params.rateUsCounter == 10)
        {
            PaperPlaneTools.RateBox.Instance.Show();
        }
    }
    /// <summary>
    /// Plays the click sound and hides the banner. Then it parses scoreText as the payout, and
    /// int.Parse throws if the label is not a plain integer. CountDown and the count-up coroutine
    /// run in parallel; the two other exit handlers follow the same pattern.
    /// </summary>
    public void RestartScene()
    {
        FindObjectOfType<AudioManager>().Play("Button_click");
        score = int.Parse(scoreText.text);
        ads.HideBanner();

        StartCoroutine(CountDown());
        StartCoroutine(CountUpRestart());
    }
    public void LoadMainMenu()
    {
        FindObjectOfType<AudioManager>().Play("Button_click");
        score = int.Parse(scoreText.text);
        ads.HideBanner();
        StartCoroutine(CountDown());
        StartCoroutine(CountUpBackToMenu());
    }
    public void NextLevel()
    {
        FindObjectOfType<AudioManager>().Play("Button_click");
        score = int.Parse(scoreText.text);
        ads.HideBanner();
        StartCoroutine(CountDown());
        StartCoroutine(CountUpNextLevel());

    }

    /// <summary>
    /// Reports the newly reached level number, not the drift score, as the leaderboard value. The
    /// callback ignores the success flag.
    /// </summary>
    private void AddToLeaderboard()
    {
        Social.ReportScore(Params.currentDriftLevel, "LEADERBOARD_ID_PLACEHOLDER", (bool success) =>
        {
        });

    }

    /// <summary>
    /// Called once per exit from CountDown, after score has been parsed. Every quest is skipped
    /// once its CompleteQuest key exists. Completing a quest stores that key, pins progress at the
    /// goal and sets Notify to 1.
    /// </summary>
    private void CheckQuest()
    {
        // Quests 1 to 4 compare this run's score with each goal. With a goal of 500, a score of
        // 300 sets progress to 300 and a score of 600 completes the quest.
        if (!PlayerPrefs.HasKey("CompleteQuest_1"))
        {
            if (score >= Quests.completeQuest_1)
            {
                PlayerPrefs.SetInt("CompleteQuest_1", 1);
                Quests.currentQuest_1 = Quests.completeQuest_1;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (score < Quests.completeQuest_1)
            {
                Quests.currentQuest_1 = score;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_2"))
        {
            if (score >= Quests.completeQuest_2)
            {
                PlayerPrefs.SetInt("CompleteQuest_2", 1);
                Quests.currentQuest_2 = Quests.completeQuest_2;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (score < Quests.completeQuest_2)
            {
                Quests.currentQuest_2 = score;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_3"))
        {
            if (score >= Quests.completeQuest_3)
            {
                PlayerPrefs.SetInt("CompleteQuest_3", 1);
                Quests.currentQuest_3 = Quests.completeQuest_3;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (score < Quests.completeQuest_3)
            {
                Quests.currentQuest_3 = score;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_4"))
        {
            if (score >= Quests.completeQuest_4)
            {
                PlayerPrefs.SetInt("CompleteQuest_4", 1);
                Quests.currentQuest_4 = Quests.completeQuest_4;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (score < Quests.completeQuest_4)
            {
                Quests.currentQuest_4 = score;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_5"))
        {
            // Quests 5 to 9 use the level as already raised by ShowResultScreen and need it
            // strictly above the goal. When the level equals the goal, neither branch runs and
            // progress keeps its old value.
            if (Params.currentDriftLevel > Quests.completeQuest_5)
            {
                PlayerPrefs.SetInt("CompleteQuest_5", 1);
                Quests.currentQuest_5 = Quests.completeQuest_5;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (Params.currentDriftLevel < Quests.completeQuest_5)
            {
                Quests.currentQuest_5 = Params.currentDriftLevel;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_6"))
        {
            if (Params.currentDriftLevel > Quests.completeQuest_6)
            {
                PlayerPrefs.SetInt("CompleteQuest_6", 1);
                Quests.currentQuest_6 = Quests.completeQuest_6;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (Params.currentDriftLevel < Quests.completeQuest_6)
            {
                Quests.currentQuest_6 = Params.currentDriftLevel;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_7"))
        {
            if (Params.currentDriftLevel > Quests.completeQuest_7)
            {
                PlayerPrefs.SetInt("CompleteQuest_7", 1);
                Quests.currentQuest_7 = Quests.completeQuest_7;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (Params.currentDriftLevel < Quests.completeQuest_7)
            {
                Quests.currentQuest_7 = Params.currentDriftLevel;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_8"))
        {
            if (Params.currentDriftLevel > Quests.completeQuest_8)
            {
                PlayerPrefs.SetInt("CompleteQuest_8", 1);
                Quests.currentQuest_8 = Quests.completeQuest_8;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (Params.currentDriftLevel < Quests.completeQuest_8)
            {
                Quests.currentQuest_8 = Params.currentDriftLevel;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_9"))
        {
            if (Params.currentDriftLevel > Quests.completeQuest_9)
            {
                PlayerPrefs.SetInt("CompleteQuest_9", 1);
                Quests.currentQuest_9 = Quests.completeQuest_9;
                PlayerPrefs.SetInt("Notify", 1);
            }
            if (Params.currentDriftLevel < Quests.completeQuest_9)
            {
                Quests.currentQuest_9 = Params.currentDriftLevel;
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_12"))
        {
            // Quests 12 and 13 keep a running total across runs in PlayerPrefs. A stored 800 plus
            // a score of 300 saves 1100, which completes a goal of 1000.
            int driftMoney = PlayerPrefs.GetInt("CollectMoney_12", 0);
            int newResult = driftMoney + score;
            PlayerPrefs.SetInt("CollectMoney_12", newResult);
            Quests.currentQuest_12 = newResult;
            if (newResult >= Quests.completeQuest_12)
            {
                PlayerPrefs.SetInt("CompleteQuest_12", 1);
                Quests.currentQuest_12 = Quests.completeQuest_12;
                PlayerPrefs.SetInt("Notify", 1);
            }
        }
        if (!PlayerPrefs.HasKey("CompleteQuest_13"))
        {
            int driftMoney = PlayerPrefs.GetInt("CollectMoney_13", 0);
            int newResult = driftMoney + score;
            PlayerPrefs.SetInt("CollectMoney_13", newResult);
            Quests.currentQuest_13 = newResult;
            if (newResult >= Quests.completeQuest_13)
            {
                PlayerPrefs.SetInt("CompleteQuest_13", 1);
                Quests.currentQuest_13 = Quests.completeQuest_13;
                PlayerPrefs.SetInt("Notify", 1);
            }
        }
    }

    /// <summary>
    /// Plays the coin sound only for a score of 10 or more, runs the quest checks, then winds the
    /// score label toward zero over about 4 seconds.
    /// </summary>
    IEnumerator CountDown()
    {
        if (score >= 10)
        {
            FindObjectOfType<AudioManager>().Play("CoinsToMoney");
        }
        CheckQuest();
        float timer = 0;
        float duration = 4.0f;

        int sc = score;
        while (timer <= duration)
        {
            timer += Time.deltaTime;
            // Each step lerps from the already reduced value, not from score, so the label falls
            // faster than linearly. With 100 and timer/duration at 0.1 it shows 90, and the next
            // frame starts from 90.
            sc = (int)Mathf.Lerp(sc, 0, timer / duration);
            scoreText.text = sc.ToString();
            yield return null;
        }
    }
    /// <summary>
    /// Animates moneyUI from the current money to money plus score over about a second.
    /// PlayerStats.money stays unchanged during the loop, so both endpoints hold steady.
    /// </summary>
    IEnumerator CountUpRestart()
    {
        float timer = 0;
        float duration = 1.0f;

        int money = PlayerStats.money;
        while (timer <= duration)
        {
            timer += Time.deltaTime;
            money = (int)Mathf.Lerp(PlayerStats.money, score + PlayerStats.money, timer / duration);
            moneyUI.text = money.ToString();
            yield return null;
        }

        // Money is committed to PlayerStats and the Money key only after the count-up ends.
        PlayerStats.money += score;
        PlayerPrefs.SetInt("Money", PlayerStats.money);

        backBtnObj.SetActive(true);
        Scene loadedLevel = SceneManager.GetActiveScene();
        SceneManager.LoadScene(loadedLevel.buildIndex);
        // ResetTimer and driftAddForce are static state set after the reload call, so their values
        // carry into the reloaded scene.
        ResetTimer();
        Params.driftAddForce = true;
    }

    IEnumerator CountUpBackToMenu()
    {
        float timer = 0;
        float duration = 1.0f;

        int money = PlayerStats.money;
        while (timer <= duration)
        {
            timer += Time.deltaTime;
            money = (int)Mathf.Lerp(PlayerStats.money, score + PlayerStats.money, timer / duration);
            moneyUI.text = money.ToString();
            yield return null;
        }
        PlayerStats.money += score;
        PlayerPrefs.SetInt("Money", PlayerStats.money);

        backBtnObj.SetActive(true);
        Params.driftAddForce = true;
        ResetTimer();
        // Same payout as the restart path, but it fades to the main menu scene instead of
        // reloading the current one.
        Initiate.Fade("Main_menu", Color.black, 2);
    }

    IEnumerator CountUpNextLevel()
    {
        float timer = 0;
        float duration = 1.0f;

        int money = PlayerStats.money;
        while (timer <= duration)
        {
            timer += Time.deltaTime;
            money = (int)Mathf.Lerp(PlayerStats.money, score + PlayerStats.money, timer / duration);
            moneyUI.text = money.ToString();
            yield return null;
        }

        PlayerStats.money += score;
        PlayerPrefs.SetInt("Money", PlayerStats.money);
        ResetTimer();
        Params.driftAddForce = true;
        // The next-level path leaves backBtnObj as it is and fades to the drift list scene.
        Initiate.Fade("Drift_list", Color.black, 2);
    }

    /// <summary>
    /// Hides the button so the doubling can start only once per screen. The doubled value reaches
    /// the payout only through scoreText, which the exit handlers parse when clicked.
    /// </summary>
    public void AddDoubleReward()
    {
        score = int.Parse(scoreText.text);
        doubleRewardBtn.SetActive(false);
        StartCoroutine(DoubleScore());
    }

    IEnumerator DoubleScore()
    {
        float timer = 0;
        float duration = 1.0f;

        int sc = score;
        while (timer <= duration)
        {
            timer += Time.deltaTime;
            // Lerps from score to twice score: 150 climbs to 300 over about a second. The field
            // itself doubles only after the loop ends.
            sc = (int)Mathf.Lerp(score, score + score, timer / duration);
            scoreText.text = sc.ToString();
            yield return null;
        }
        score = score * 2;
    }


    /// <summary>
    /// Shares a fixed store link through the FB SDK with an empty title and description and no
    /// photo, then logs a share app event.
    /// </summary>
    public void FBShare()
    {
        FB.ShareLink(
            contentURL: new Uri("https://play.google.com/store/apps/details?id=com.evrelix.turbo"),
            contentTitle: string.Empty,
            contentDescription: string.Empty,
            photoURL: null
            );

        FB.LogAppEvent("Share Facebook");
    }

    /// <summary>
    /// Restores Params.startTime from the saved startTime key, or sets it to 20 when nothing has
    /// been saved.
    /// </summary>
    void ResetTimer(){
        if (PlayerPrefs.HasKey("startTime"))
        {
            Params.startTime = PlayerPrefs.GetInt("startTime");
        }
        else
        {
            Params.startTime = 20;
        }
    }
}
