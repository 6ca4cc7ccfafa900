// Stand-ins for the SDKs that are services and are not rebuilt: Appodeal ads, Facebook sharing,
// DevToDev analytics, the PaperPlaneTools rate box and the Initiate scene fade. Each keeps what it
// was asked to do; nothing is sent, shown or drawn.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoFinished(double amount, string name);
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 3;
        public const int BANNER_BOTTOM = 8;
        public const int REWARDED_VIDEO = 128;

        public static List<int> shown = new List<int>();
        public static List<int> hidden = new List<int>();
        static IRewardedVideoAdListener rewardedListener;

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedListener = listener;
        }

        /// <summary>A rewarded video counts as watched at once.</summary>
        public static void show(int adTypes)
        {
            shown.Add(adTypes);
            if (adTypes == REWARDED_VIDEO && rewardedListener != null)
            {
                rewardedListener.onRewardedVideoFinished(1, "reward");
            }
        }

        public static void hide(int adTypes)
        {
            hidden.Add(adTypes);
        }
    }
}

namespace Facebook.Unity
{
    public static class FB
    {
        public static List<Uri> sharedLinks = new List<Uri>();
        public static List<string> loggedEvents = new List<string>();

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL)
        {
            sharedLinks.Add(contentURL);
        }

        public static void LogAppEvent(string logEvent)
        {
            loggedEvents.Add(logEvent);
        }
    }
}

namespace DevToDev
{
    public static class Analytics
    {
        public static List<int> levels = new List<int>();

        public static void LevelUp(int level)
        {
            levels.Add(level);
        }
    }
}

namespace PaperPlaneTools
{
    public class RateBox
    {
        public static RateBox Instance = new RateBox();
        public int shownCount;

        public void Show()
        {
            shownCount++;
        }
    }
}

public static class Initiate
{
    /// <summary>Loads the scene by name; no fade is drawn.</summary>
    public static void Fade(string scene, Color color, float speed)
    {
        SceneManager.LoadScene(scene);
    }
}
