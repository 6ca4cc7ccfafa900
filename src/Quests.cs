/*
 * Holds the quest table as mutable static ints that QuestManager reads. completeQuest_N is the
 * target shown after the slash, and a claimed quest shows it on both sides. rewardQuest_N is the
 * number of coins added on a claim, and currentQuest_N is an in-memory counter. None of these
 * values are saved or loaded here, so the counters start at 0 on each run unless they are set from
 * outside.
 */
using UnityEngine;

public class Quests : MonoBehaviour
{
    public static int completeQuest_1 = 50;
    public static int rewardQuest_1 = 300;
    public static int currentQuest_1;

    public static int completeQuest_2 = 100;
    public static int rewardQuest_2 = 1000;
    public static int currentQuest_2;

    public static int completeQuest_3 = 200;
    public static int rewardQuest_3 = 2000;
    public static int currentQuest_3;

    public static int completeQuest_4 = 500;
    public static int rewardQuest_4 = 5000;
    public static int currentQuest_4;

    //Quest 5 Complete 5 levels
    public static int completeQuest_5 = 5;
    /// <summary>
    /// QuestManager shows progress for quests 5 to 9 as the stored CurrentDriftLevel minus one
    /// rather than currentQuest_N, so these targets are compared with that value.
    /// </summary>
    public static int rewardQuest_5 = 1000;
    public static int currentQuest_5;

    //Quest 6 Complete 10 levels
    public static int completeQuest_6 = 10;
    public static int rewardQuest_6 = 2000;
    public static int currentQuest_6;

    //Quest 7 Complete 15 levels
    public static int completeQuest_7 = 15;
    public static int rewardQuest_7 = 3000;
    public static int currentQuest_7;

    //Quest 8 Complete 20 levels
    public static int completeQuest_8 = 20;
    public static int rewardQuest_8 = 4000;
    public static int currentQuest_8;

    //Quest 9 Complete 30 levels
    public static int completeQuest_9 = 30;
    public static int rewardQuest_9 = 5000;
    public static int currentQuest_9;

    //Quest 10 Cars collected
    public static int completeQuest_10 = 2;
    public static int rewardQuest_10 = 1000;
    public static int currentQuest_10;

    //Quest 11 Cars collected
    public static int completeQuest_11 = 5;
    public static int rewardQuest_11 = 4000;
    public static int currentQuest_11;

    //Quest 12 Money collected
    public static int completeQuest_12 = 10000;
    public static int rewardQuest_12 = 2000;
    public static int currentQuest_12;

    //Quest 13 Money collected
    public static int completeQuest_13 = 20000;
    public static int rewardQuest_13 = 4000;
    public static int currentQuest_13;

    /// <summary>
    /// Quests 14 to 17 have targets and counters but no reward field, and QuestManager has no slots
    /// for them.
    /// </summary>
    public static int completeQuest_14 = 25;
    public static int currentQuest_14;
    public static int completeQuest_15 = 30;
    public static int currentQuest_15;
    public static int completeQuest_16 = 7;
    public static int currentQuest_16;
    public static int completeQuest_17 = 10;
    public static int currentQuest_17;
}
