/*
 * Connects the game to Google Play Games Services through Unity's Social API. On Start it
 * configures and activates the platform, then tries to sign in. The leaderboard UI, achievement UI
 * and score reporting act only when the local user is authenticated, so calls made before sign-in
 * succeeds do nothing. The static methods let other scripts report scores and achievements without
 * a reference to this component, but they depend on Start having activated the platform first.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayServices : MonoBehaviour
{
    static Action<bool> callbackSuccessful, callbackAchvSettodayCSuccessful, callbackAchvSettodayGSuccessful;
    static Action<bool> callbackAchvNavalny, callbackAchvTitov, callbackAchvZyuganov, callbackAchvYavlinsky, callbackAchvKsenia, callbackAchvMaksim;
    static Action<bool> callbackAchvPavel, callbackAchvBaburin, callbackAchvMironov, callbackAchvPutin, callbackAchvZhirinovsky, callbackAchvMaltsev;

    private static Dictionary<string, int> achvDictionary;

    private void Start()
    {
        // Default builder configuration with no extra options set.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        // InitializeInstance must run before Activate, which makes Play Games the active Social
        // implementation so that every later Social call goes to it.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        // Sign-in comes after activation because Social.localUser belongs to the active platform.
        signin();
    }

    private void signin()
    {
        // Skips authentication when the platform already reports a signed-in user, for example
        // when this component starts again after a scene reload.
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            // The success flag is ignored; later methods read Social.localUser.authenticated
            // instead.
            Social.localUser.Authenticate((bool success) =>
            {
            });
        }
    }

    public void showleaderboard()
    {
        // Without sign-in no UI opens and nothing reports the skip to the caller.
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }

    public void showAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    /// <summary>
    /// The id names the leaderboard. A score reported while not signed in is dropped, with no queue
    /// or retry.
    /// </summary>
    public static void putscore(string id, int score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, id, (bool success) =>
            {
            });
        }
    }

    public static void unlockCampaignAchivement()
    {
        // Progress of 100 marks the achievement fully complete in a single call.
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_CAMPAIGN", 100.0f, (bool success) =>
        {

        });
    }

    public static void unlockCharacterAchivement(string fighter)
    {
        // String matching is exact and case-sensitive, so a name in different case, an unknown
        // name or null matches no case, and nothing is reported.
        switch (fighter)
        {
            // Each case maps one fighter name to one achievement id, so a new fighter needs its
            // own case here.
            case "Navalny":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_NAVALNY", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Titov":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_TITOV", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Zyuganov":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ZYUGANOV", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Yavlinsky":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_YAVLINSKY", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Ksenia":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_KSENIA", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Maksim":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_MAKSIM", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Pavel":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_PAVEL", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Baburin":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_BABURIN", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Mironov":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_MIRONOV", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Putin":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_PUTIN", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Zhirinovsky":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ZHIRINOVSKY", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
            case "Maltsev":
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_MALTSEV", 100.0f, (bool success) =>
                    {

                    });
                    break;
                }
        }
    }

}
