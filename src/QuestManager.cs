/*
 * Shows thirteen quests on a menu, each with a progress label, reward amounts and three visual
 * states: a reward display, a claim button and a completed marker. Start fills the progress text
 * and reward amounts from Quests and PlayerPrefs. It then applies two PlayerPrefs flags per quest:
 * CompleteQuest_N switches the quest to its claim state and ClaimQuestReward_N to its completed
 * state. Each ClaimReward_N adds the quest's coins to PlayerStats.money, stores the balance and
 * the claimed flag, and refreshes the completed states. Only the presence of a flag key matters,
 * not its value.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestManager : MonoBehaviour
{


    /// <summary>
    /// Each quest N uses the same six references: progress text, reward display, claim button,
    /// completed marker, and two labels that both show the reward amount. All of them must be
    /// assigned, or Start throws when it writes to them.
    /// </summary>
    public Text questProgress_1;
    public GameObject reward_1;
    public GameObject claimReward_1;
    public GameObject completeReward_1;
    public Text rewardCount_1;
    public Text claimCount_1;

    public Text questProgress_2;
    public GameObject reward_2;
    public GameObject claimReward_2;
    public GameObject completeReward_2;
    public Text rewardCount_2;
    public Text claimCount_2;

    public Text questProgress_3;
    public GameObject reward_3;
    public GameObject claimReward_3;
    public GameObject completeReward_3;
    public Text rewardCount_3;
    public Text claimCount_3;

    public Text questProgress_4;
    public GameObject reward_4;
    public GameObject claimReward_4;
    public GameObject completeReward_4;
    public Text rewardCount_4;
    public Text claimCount_4;

    public Text questProgress_5;
    public GameObject reward_5;
    public GameObject claimReward_5;
    public GameObject completeReward_5;
    public Text rewardCount_5;
    public Text claimCount_5;

    public Text questProgress_6;
    public GameObject reward_6;
    public GameObject claimReward_6;
    public GameObject completeReward_6;
    public Text rewardCount_6;
    public Text claimCount_6;

    public Text questProgress_7;
    public GameObject reward_7;
    public GameObject claimReward_7;
    public GameObject completeReward_7;
    public Text rewardCount_7;
    public Text claimCount_7;

    public Text questProgress_8;
    public GameObject reward_8;
    public GameObject claimReward_8;
    public GameObject completeReward_8;
    public Text rewardCount_8;
    public Text claimCount_8;

    public Text questProgress_9;
    public GameObject reward_9;
    public GameObject claimReward_9;
    public GameObject completeReward_9;
    public Text rewardCount_9;
    public Text claimCount_9;

    public Text questProgress_10;
    public GameObject reward_10;
    public GameObject claimReward_10;
    public GameObject completeReward_10;
    public Text rewardCount_10;
    public Text claimCount_10;

    public Text questProgress_11;
    public GameObject reward_11;
    public GameObject claimReward_11;
    public GameObject completeReward_11;
    public Text rewardCount_11;
    public Text claimCount_11;

    public Text questProgress_12;
    public GameObject reward_12;
    public GameObject claimReward_12;
    public GameObject completeReward_12;
    public Text rewardCount_12;
    public Text claimCount_12;

    public Text questProgress_13;
    public GameObject reward_13;
    public GameObject claimReward_13;
    public GameObject completeReward_13;
    public Text rewardCount_13;
    public Text claimCount_13;

    /// <summary>
    /// The order of these calls matters. Progress text is written first so that CheckClaimReward,
    /// which runs last, can overwrite it for claimed quests. CheckClaimReward also runs after
    /// CheckCompleteQuest, so a claimed quest ends with its claim button hidden even though the
    /// earlier check turned it on. For example, quest 1 with both flags ends showing
    /// completeReward_1 with the text 50 / 50.
    /// </summary>
    private void Start()
    {
        SetCurrentQuestProgress();
        SetRewards();
        CheckCompleteQuest();
        CheckClaimReward();
    }
    private void Update()
    {
    }

    /// <summary>
    /// The same amount goes to the reward display and to the claim button label, so the player sees
    /// one figure in either state; quest 4 shows 5000 on both.
    /// </summary>
    private void SetRewards()
    {
        rewardCount_1.text = Quests.rewardQuest_1.ToString();
        rewardCount_2.text = Quests.rewardQuest_2.ToString();
        rewardCount_3.text = Quests.rewardQuest_3.ToString();
        rewardCount_4.text = Quests.rewardQuest_4.ToString();
        rewardCount_5.text = Quests.rewardQuest_5.ToString();
        rewardCount_6.text = Quests.rewardQuest_6.ToString();
        rewardCount_7.text = Quests.rewardQuest_7.ToString();
        rewardCount_8.text = Quests.rewardQuest_8.ToString();
        rewardCount_9.text = Quests.rewardQuest_9.ToString();
        rewardCount_10.text = Quests.rewardQuest_10.ToString();
        rewardCount_11.text = Quests.rewardQuest_11.ToString();
        rewardCount_12.text = Quests.rewardQuest_12.ToString();
        rewardCount_13.text = Quests.rewardQuest_13.ToString();

        claimCount_1.text = Quests.rewardQuest_1.ToString();
        claimCount_2.text = Quests.rewardQuest_2.ToString();
        claimCount_3.text = Quests.rewardQuest_3.ToString();
        claimCount_4.text = Quests.rewardQuest_4.ToString();
        claimCount_5.text = Quests.rewardQuest_5.ToString();
        claimCount_6.text = Quests.rewardQuest_6.ToString();
        claimCount_7.text = Quests.rewardQuest_7.ToString();
        claimCount_8.text = Quests.rewardQuest_8.ToString();
        claimCount_9.text = Quests.rewardQuest_9.ToString();
        claimCount_10.text = Quests.rewardQuest_10.ToString();
        claimCount_11.text = Quests.rewardQuest_11.ToString();
        claimCount_12.text = Quests.rewardQuest_12.ToString();
        claimCount_13.text = Quests.rewardQuest_13.ToString();
    }

    /// <summary>
    /// HasKey only tests that CompleteQuest_N exists, so a stored 0 still counts as complete. This
    /// method only hides reward_N and shows claimReward_N; it never turns them back.
    /// </summary>
    private void CheckCompleteQuest()
    {
        if (PlayerPrefs.HasKey("CompleteQuest_1"))
        {
            reward_1.SetActive(false);
            claimReward_1.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_2"))
        {
            reward_2.SetActive(false);
            claimReward_2.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_3"))
        {
            reward_3.SetActive(false);
            claimReward_3.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_4"))
        {
            reward_4.SetActive(false);
            claimReward_4.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_5"))
        {
            reward_5.SetActive(false);
            claimReward_5.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_6"))
        {
            reward_6.SetActive(false);
            claimReward_6.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_7"))
        {
            reward_7.SetActive(false);
            claimReward_7.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_8"))
        {
            reward_8.SetActive(false);
            claimReward_8.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_9"))
        {
            reward_9.SetActive(false);
            claimReward_9.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_10"))
        {
            reward_10.SetActive(false);
            claimReward_10.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_11"))
        {
            reward_11.SetActive(false);
            claimReward_11.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_12"))
        {
            reward_12.SetActive(false);
            claimReward_12.SetActive(true);
        }

        if (PlayerPrefs.HasKey("CompleteQuest_13"))
        {
            reward_13.SetActive(false);
            claimReward_13.SetActive(true);
        }
    }

    /// <summary>
    /// This runs at Start and again after each claim. A claimed quest hides its claim button, shows
    /// its completed marker and gets target / target as its progress text, such as 100 / 100 for
    /// quest 2, whatever progress was tracked. reward_N is not touched here, so it stays visible
    /// unless CompleteQuest_N is also set.
    /// </summary>
    private void CheckClaimReward()
    {
        if (PlayerPrefs.HasKey("ClaimQuestReward_1"))
        {
            claimReward_1.SetActive(false);
            completeReward_1.SetActive(true);

            questProgress_1.text = Quests.completeQuest_1 + " / " + Quests.completeQuest_1;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_2"))
        {
            claimReward_2.SetActive(false);
            completeReward_2.SetActive(true);

            questProgress_2.text = Quests.completeQuest_2 + " / " + Quests.completeQuest_2;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_3"))
        {
            claimReward_3.SetActive(false);
            completeReward_3.SetActive(true);

            questProgress_3.text = Quests.completeQuest_3 + " / " + Quests.completeQuest_3;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_4"))
        {
            claimReward_4.SetActive(false);
            completeReward_4.SetActive(true);

            questProgress_4.text = Quests.completeQuest_4 + " / " + Quests.completeQuest_4;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_5"))
        {
            claimReward_5.SetActive(false);
            completeReward_5.SetActive(true);

            questProgress_5.text = Quests.completeQuest_5 + " / " + Quests.completeQuest_5;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_6"))
        {
            claimReward_6.SetActive(false);
            completeReward_6.SetActive(true);

            questProgress_6.text = Quests.completeQuest_6 + " / " + Quests.completeQuest_6;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_7"))
        {
            claimReward_7.SetActive(false);
            completeReward_7.SetActive(true);

            questProgress_7.text = Quests.completeQuest_7 + " / " + Quests.completeQuest_7;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_8"))
        {
            claimReward_8.SetActive(false);
            completeReward_8.SetActive(true);

            questProgress_8.text = Quests.completeQuest_8 + " / " + Quests.completeQuest_8;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_9"))
        {
            claimReward_9.SetActive(false);
            completeReward_9.SetActive(true);

            questProgress_9.text = Quests.completeQuest_9 + " / " + Quests.completeQuest_9;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_10"))
        {
            claimReward_10.SetActive(false);
            completeReward_10.SetActive(true);

            questProgress_10.text = Quests.completeQuest_10 + " / " + Quests.completeQuest_10;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_11"))
        {
            claimReward_11.SetActive(false);
            completeReward_11.SetActive(true);

            questProgress_11.text = Quests.completeQuest_11 + " / " + Quests.completeQuest_11;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_12"))
        {
            claimReward_12.SetActive(false);
            completeReward_12.SetActive(true);

            questProgress_12.text = Quests.completeQuest_12 + " / " + Quests.completeQuest_12;
        }

        if (PlayerPrefs.HasKey("ClaimQuestReward_13"))
        {
            claimReward_13.SetActive(false);
            completeReward_13.SetActive(true);

            questProgress_13.text = Quests.completeQuest_13 + " / " + Quests.completeQuest_13;
        }
    }
    /// <summary>
    /// Quests 1 to 4 read in-memory counters on Quests, which are not loaded from PlayerPrefs here;
    /// the other quests read stored values.
    /// </summary>
    private void SetCurrentQuestProgress()
    {
        questProgress_1.text = Quests.currentQuest_1 + " / " + Quests.completeQuest_1;
        questProgress_2.text = Quests.currentQuest_2 + " / " + Quests.completeQuest_2;
        questProgress_3.text = Quests.currentQuest_3 + " / " + Quests.completeQuest_3;
        questProgress_4.text = Quests.currentQuest_4 + " / " + Quests.completeQuest_4;
        // Quests 5 to 9 share one stored level and show it minus one. With CurrentDriftLevel at 6,
        // quest 5 shows 5 / 5 and quest 9 shows 5 / 30. When the key is missing, GetInt returns 0
        // and the label shows -1.
        questProgress_5.text = (PlayerPrefs.GetInt("CurrentDriftLevel") - 1) + " / " + Quests.completeQuest_5;
        questProgress_6.text = (PlayerPrefs.GetInt("CurrentDriftLevel") - 1) + " / " + Quests.completeQuest_6;
        questProgress_7.text = (PlayerPrefs.GetInt("CurrentDriftLevel") - 1) + " / " + Quests.completeQuest_7;
        questProgress_8.text = (PlayerPrefs.GetInt("CurrentDriftLevel") - 1) + " / " + Quests.completeQuest_8;
        questProgress_9.text = (PlayerPrefs.GetInt("CurrentDriftLevel") - 1) + " / " + Quests.completeQuest_9;
        // Quests 10 to 13 each read their own key, and a missing key shows 0. Quest 12 with 4000
        // stored reads 4000 / 10000.
        questProgress_10.text = PlayerPrefs.GetInt("CollectCars_10") + " / " + Quests.completeQuest_10;
        questProgress_11.text = PlayerPrefs.GetInt("CollectCars_11") + " / " + Quests.completeQuest_11;
        questProgress_12.text = PlayerPrefs.GetInt("CollectMoney_12") + " / " + Quests.completeQuest_12;
        questProgress_13.text = PlayerPrefs.GetInt("CollectMoney_13") + " / " + Quests.completeQuest_13;
    }

    /// <summary>
    /// This method pays on every call without checking ClaimQuestReward_1. Repeat claims are kept
    /// out only because CheckClaimReward hides claimReward_1 afterwards.
    /// </summary>
    public void ClaimReward_1()
    {
        // FindObjectOfType searches the loaded scene on each call and returns null when there is
        // no AudioManager; the Play call then throws before any coins are added.
        FindObjectOfType<AudioManager>().Play("Purchase");

        // With 1200 coins, claiming quest 1 adds 300 and leaves 1500 in PlayerStats.money.
        PlayerStats.money += Quests.rewardQuest_1;

        // Writing Money right after the change keeps the stored balance equal to the in-memory one
        // across restarts.
        PlayerPrefs.SetInt("Money", PlayerStats.money);

        // This flag is what makes CheckClaimReward show the quest as completed, both just below
        // and on every later Start.
        PlayerPrefs.SetInt("ClaimQuestReward_1", 1);

        // Clearing both the static flag and the stored Notify key turns the notification off now
        // and after a restart. Any claim clears it, whether or not other quests are still
        // claimable.
        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        // This refreshes all thirteen completed states, not just this one; that does no harm,
        // because the checks only move objects toward their completed state.
        CheckClaimReward();
    }

    /// <summary>
    /// Same steps as ClaimReward_1 with quest 2's key; it pays 1000, so 500 coins become 1500.
    /// </summary>
    public void ClaimReward_2()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_2;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_2", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 3's key; it pays 2000, so 0 coins become 2000.
    /// </summary>
    public void ClaimReward_3()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_3;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_3", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 4's key; it pays 5000, the largest of the first four rewards.
    /// </summary>
    public void ClaimReward_4()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_4;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_4", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 5's key; it pays 1000, so 3000 coins become 4000.
    /// </summary>
    public void ClaimReward_5()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_5;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_5", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 6's key; it pays 2000.
    /// </summary>
    public void ClaimReward_6()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_6;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_6", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 7's key; it pays 3000, so 1000 coins become 4000.
    /// </summary>
    public void ClaimReward_7()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_7;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_7", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 8's key; it pays 4000.
    /// </summary>
    public void ClaimReward_8()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_8;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_8", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 9's key; it pays 5000, so 2500 coins become 7500.
    /// </summary>
    public void ClaimReward_9()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_9;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_9", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 10's key; it pays 1000.
    /// </summary>
    public void ClaimReward_10()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_10;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_10", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 11's key; it pays 4000, so 6000 coins become 10000.
    /// </summary>
    public void ClaimReward_11()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_11;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_11", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 12's key; it pays 2000.
    /// </summary>
    public void ClaimReward_12()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_12;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_12", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }

    /// <summary>
    /// Same steps with quest 13's key; it pays 4000, so 20000 coins become 24000.
    /// </summary>
    public void ClaimReward_13()
    {
        FindObjectOfType<AudioManager>().Play("Purchase");

        PlayerStats.money += Quests.rewardQuest_13;

        PlayerPrefs.SetInt("Money", PlayerStats.money);

        PlayerPrefs.SetInt("ClaimQuestReward_13", 1);

        Params.isNotify = false;
        PlayerPrefs.DeleteKey("Notify");

        CheckClaimReward();
    }
}
