using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-ins keep their state in statics and PlayerPrefs.txt, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests
{
    /// <summary>
    /// Same names and order as Program's Fights, so StoreTimes(a, b) sets FightOne and FightTwo.
    /// </summary>
    static readonly string[] Fights = { "FightOne", "FightTwo", "FightThree", "FightFour", "FightFive", "FightSix", "FightSeven", "FightEight", "FightNine" };

    /// <summary>
    /// What the stand-ins print while the action runs: scenes loaded, addresses opened, clips
    /// played, scores and achievements shown.
    /// </summary>
    static string Output(Action action)
    {
        // Restored in finally, so a failing action still leaves the console as it was.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static ArcadeManager OpenArcade(out string output)
    {
        ArcadeManager arcade = null;
        // The lambda assigns the captured local, which is then returned alongside the printed
        // text.
        output = Output(() => arcade = (ArcadeManager)Program.Open("ArcadeManager"));
        return arcade;
    }

    /// <summary>
    /// Starts from empty PlayerPrefs with the given times stored from FightOne on.
    /// </summary>
    static void StoreTimes(params float[] times)
    {
        // DeleteAll also deletes the file, so only these times, plus whatever the caller sets
        // next, are stored.
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < times.Length; i++)
        {
            PlayerPrefs.SetFloat(Fights[i], times[i]);
        }
    }

    static string Press(MonoBehaviour screen, string button)
    {
        return Output(() => Program.Press(screen, button));
    }

    [Fact]
    public void AboutBackToMenuLoadsFirstSceneAndRateOpensTheStore()
    {
        MonoBehaviour about = Program.Open("AboutUsManager");

        // Newlines are normalized to \n so the comparison holds on Windows too.
        Assert.Equal("SceneManager loads FirstScene\n", Press(about, "BackToMenu").Replace("\r", ""));
        Assert.Equal("Application opens market://details?id=com.IxvoVia.RussianPoliticalFight\n", Press(about, "rateButton").Replace("\r", ""));
    }

    [Fact]
    public void LadderOpensAtTheFirstUnfinishedFight()
    {
        // FightThree holds 0, so the ladder stops there: two buttons are locked, Arrow3 is shown,
        // and the total text is 10 + 20.5 = 30.5, leaving FightFour's 40 out.
        StoreTimes(10, 20.5f, 0, 40);
        // Index 3 into Program's Fighters gives Yavlinsky.
        PlayerPrefs.SetInt("ArcadeFighterChoose", 3);

        ArcadeManager arcade = OpenArcade(out string output);

        Assert.Equal("Yavlinsky", arcade.FighterChosen.GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "Maltsev", "Titov", "Maksim", "Baburin", "Ksenia", "Navalny", "Zhirinovsky", "Pavel", "Putin" },
            arcade.buttons.Select(button => button.GetComponent<Image>().sprite.name));
        Assert.Equal(new[] { false, false, true, true, true, true, true, true, true }, arcade.buttons.Select(button => button.interactable));
        Assert.Equal(new[] { false, false, true, false, false, false, false, false, false }, arcade.arrows.Select(arrow => arrow.activeSelf));
        // The expected text is the float as the current culture writes it, not a fixed "30.5".
        Assert.Equal("" + 30.5f, arcade.totaltime.text);
        Assert.True(arcade.playbtn.activeSelf);
        Assert.False(arcade.restartbtn.activeSelf);
        Assert.False(arcade.loadingText.activeSelf);
        Assert.Contains("AudioSource plays normal", output);

        // The prefs build up through these steps: with no SoundOFFON key and with ON, the normal
        // clip plays; FirstCampaignScreen 1 silences it; OFF silences it as well.
        PlayerPrefs.SetString("SoundOFFON", "ON");
        OpenArcade(out output);
        Assert.Contains("AudioSource plays normal", output);

        PlayerPrefs.SetInt("FirstCampaignScreen", 1);
        OpenArcade(out output);
        Assert.DoesNotContain("AudioSource plays", output);

        PlayerPrefs.SetInt("FirstCampaignScreen", 0);
        PlayerPrefs.SetString("SoundOFFON", "OFF");
        OpenArcade(out output);
        Assert.DoesNotContain("AudioSource plays", output);
    }

    [Fact]
    public void CompletedLadderUnlocksAchievementsAndKeepsTheBestScore()
    {
        // 10 + 11 + … + 17 = 108, plus 18.4567 gives 126.4567, which the leaderboard shows as
        // 126456, a thousand times the total with the fraction dropped.
        StoreTimes(10, 11, 12, 13, 14, 15, 16, 17, 18.4567f);
        PlayerPrefs.SetInt("ArcadeFighterChoose", 9);

        ArcadeManager arcade = OpenArcade(out string output);
        output += Press(arcade, "showleaderboard") + Press(arcade, "showAchievements");

        Assert.Contains("AudioSource plays win", output);
        Assert.Contains("Leaderboard LEADERBOARD_ID_PLACEHOLDER: 126456\n", output.Replace("\r", ""));
        Assert.Contains("Achievement unlocked: YOUR_ACHIEVEMENT_ID_CAMPAIGN", output);
        Assert.Contains("Achievement unlocked: YOUR_ACHIEVEMENT_ID_PUTIN", output);
        Assert.Equal(126.4567f, PlayerPrefs.GetFloat("bestscore"), 3);
        Assert.All(arcade.buttons, button => Assert.False(button.interactable));
        Assert.All(arcade.arrows, arrow => Assert.False(arrow.activeSelf));
        Assert.True(arcade.completeCampaignPanel.activeSelf);
        Assert.False(arcade.playbtn.activeSelf);
        Assert.True(arcade.restartbtn.activeSelf);

        Assert.Contains("SceneManager loads FirstScene", Press(arcade, "PanelMenuBtn"));
        // Lowering FightNine to 1 makes the total 109, yet the board entry and bestscore keep
        // 126.4567, and the completion panel stays hidden.
        PlayerPrefs.SetFloat("FightNine", 1);
        arcade = OpenArcade(out output);
        output += Press(arcade, "showleaderboard");

        Assert.False(arcade.completeCampaignPanel.activeSelf);
        Assert.Contains("Leaderboard LEADERBOARD_ID_PLACEHOLDER: 126456\n", output.Replace("\r", ""));
        Assert.Equal(126.4567f, PlayerPrefs.GetFloat("bestscore"), 3);
    }

    [Fact]
    public void PlayStoresTheNextFightAndItsOpponentAndLoadsTheFight()
    {
        // Three fights are done, so the next is FightFour; in the ladder order asserted earlier
        // its opponent is Baburin, which is Fighters[7], hence ArcadeOponent 7.
        StoreTimes(10, 20, 30);
        PlayerPrefs.SetInt("ArcadeFighterChoose", 5);
        PlayerPrefs.SetInt("FirstCampaignScreen", 1);
        ArcadeManager arcade = OpenArcade(out _);

        string output = Press(arcade, "improvedPlayArcadeButton");

        Assert.Equal("FightFour", PlayerPrefs.GetString("FightNumber"));
        Assert.Equal(7, PlayerPrefs.GetInt("ArcadeOponent"));
        Assert.Equal(0, PlayerPrefs.GetInt("FirstCampaignScreen"));
        Assert.True(arcade.loadingText.activeSelf);
        Assert.Contains("SceneManager loads GameScene", output);
    }

    [Fact]
    public void ResetKeepsTimesOnNoAndClearsTheLadderOnYes()
    {
        // The other keys are set so the test can watch ResetYES reset them.
        StoreTimes(10, 20);
        PlayerPrefs.SetInt("ArcadeChosen", 1);
        PlayerPrefs.SetInt("campaigncomplete", 1);
        PlayerPrefs.SetString("ArcadeOrNormal", "Normal");
        PlayerPrefs.SetInt("FirstCampaignScreen", 1);
        ArcadeManager arcade = OpenArcade(out _);

        Press(arcade, "ResetBtn");
        Assert.True(arcade.resetPanel.activeSelf);
        Press(arcade, "ResetNo");
        Assert.False(arcade.resetPanel.activeSelf);
        Assert.Equal(20, PlayerPrefs.GetFloat("FightTwo"));

        Press(arcade, "ResetBtn");
        Assert.Contains("SceneManager loads ChooseACharacter", Press(arcade, "ResetYES"));
        // ResetYES leaves FightOne and FightTwo as present keys with value 0, and FightThree,
        // never stored, stays absent.
        Assert.True(PlayerPrefs.HasKey("FightTwo"));
        Assert.Equal(0, PlayerPrefs.GetFloat("FightOne") + PlayerPrefs.GetFloat("FightTwo"));
        Assert.False(PlayerPrefs.HasKey("FightThree"));
        Assert.Equal(0, PlayerPrefs.GetInt("ArcadeChosen"));
        Assert.Equal(0, PlayerPrefs.GetInt("campaigncomplete"));
        Assert.Equal("Arcade", PlayerPrefs.GetString("ArcadeOrNormal"));
        Assert.Equal(0, PlayerPrefs.GetInt("FirstCampaignScreen"));

        arcade = OpenArcade(out _);
        Assert.True(arcade.buttons[0].interactable);
        Assert.True(arcade.arrows[0].activeSelf);
        Assert.Equal("0", arcade.totaltime.text);
    }

    [Fact]
    public void MenuLoadsFirstSceneAndTotalTimeAddsTimesPastAGap()
    {
        // A gap at FightTwo: the shown total stops at FightOne's 10, while TotalTime() adds
        // FightFive too, giving 15.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetFloat("FightOne", 10);
        PlayerPrefs.SetFloat("FightFive", 5);
        ArcadeManager arcade = OpenArcade(out _);

        Assert.Equal("10", arcade.totaltime.text);
        Assert.Equal(15, arcade.TotalTime());
        Assert.Contains("SceneManager loads FirstScene", Press(arcade, "MenuBtn"));
    }

    [Fact]
    public void PlayServicesSignsInAndShowsWhatTheLadderReported()
    {
        // Nine times of 2 total 18, shown on the board as 18000; the arcade opens first so its
        // report reaches the shared Play Games state before PlayServices shows it.
        StoreTimes(2, 2, 2, 2, 2, 2, 2, 2, 2);
        OpenArcade(out _);
        MonoBehaviour playServices = Program.Open("PlayServices");

        string output = Press(playServices, "showleaderboard") + Press(playServices, "showAchievements");

        Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
        Assert.Contains("Leaderboard LEADERBOARD_ID_PLACEHOLDER: 18000", output);
        Assert.Contains("Achievement unlocked: YOUR_ACHIEVEMENT_ID_NAVALNY", output);
    }

    [Fact]
    public void UnknownScreenOrButtonPrintsUsage()
    {
        // GameScene is not a Screens key, and ResetYES is declared on neither AboutUsManager nor
        // PlayServices, so both calls return 2 before opening anything.
        Assert.Equal(2, Program.Main(new[] { "GameScene" }));
        Assert.Equal(2, Program.Main(new[] { "AboutUsManager", "ResetYES" }));
    }
}
