/*
 * Runs an arcade ladder screen of nine fights, with progress kept in PlayerPrefs under the keys
 * FightOne to FightNine; a fight counts as done once its stored value is above zero. Awake walks
 * those keys in order. It locks the buttons of done fights, shows an arrow at the first fight not
 * done, remembers that key in fightnumber and shows the summed time. Start then fills the buttons
 * with opponent sprites for the chosen fighter, and CheckCampaignProgress reacts to a finished
 * ladder with achievements, a best score and win music. Awake must run before Start, because those
 * later steps read fightnumber.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ArcadeManager : MonoBehaviour
{
    /// <summary>
    /// Nine fight buttons, where index i belongs to the (i+1)th fight key: buttons[0] to FightOne,
    /// up to buttons[8] to FightNine.
    /// </summary>
    public Button[] buttons;//For starting the challenge
    /// <summary>
    /// Fighter sprites indexed by the fighter number stored in ArcadeFighterChoose, so this array
    /// needs at least twelve entries for cases 0 to 11 below.
    /// </summary>
    public Sprite[] sprites;
    /// <summary>
    /// Shows the sum of the done fight times, written once in Awake.
    /// </summary>
    public Text totaltime;
    /// <summary>
    /// Confirmation panel for a reset; ResetBtn opens it, ResetNo hides it and ResetYES wipes
    /// progress.
    /// </summary>
    public GameObject resetPanel;
    /// <summary>
    /// Shown at the end of a finished ladder unless campaigncomplete is 1, which PanelMenuBtn sets.
    /// </summary>
    public GameObject completeCampaignPanel;

    /// <summary>
    /// Music for a ladder still in progress, played only when FirstCampaignScreen is 0.
    /// </summary>
    public AudioClip normal;
    /// <summary>
    /// Music played when every fight key is done.
    /// </summary>
    public AudioClip win;

    /// <summary>
    /// Markers for the next fight, indexed like buttons; improvedButtonEnableOrDisable turns on at
    /// most one of them per load.
    /// </summary>
    public GameObject[] arrows;
    int arrow;

    /// <summary>
    /// Its Image shows the chosen fighter's sprite, and that sprite's name is passed on for the
    /// character achievement.
    /// </summary>
    public GameObject FighterChosen;
    /// <summary>
    /// Holds either the key of the next fight, such as "FightThree", or "Complete" when all nine
    /// are done. It doubles as the name of the scene object looked up in improvedPlayArcadeButton.
    /// </summary>
    string fightnumber;
    /// <summary>
    /// Sprite name of the next opponent, read from the scene object named by fightnumber. It is
    /// assigned only in improvedPlayArcadeButton.
    /// </summary>
    string fightoponent;

    /// <summary>
    /// Only one of playbtn and restartbtn is active after CheckCampaignProgress: restart once the
    /// ladder is done, play before that.
    /// </summary>
    public GameObject playbtn;
    public GameObject restartbtn;

    /// <summary>
    /// Shown when a fight is being launched, so it starts hidden.
    /// </summary>
    public GameObject loadingText;

    /// <summary>
    /// Runs before Start, so fightnumber and the arrows are settled before Start reads them.
    /// </summary>
    private void Awake()
    {
        // Hides the loading text again in case the scene was saved with it visible.
        loadingText.SetActive(false);
        // Joins the float onto an empty string, which gives its default text form. For example,
        // done times of 30.5 and 42 show as 72.5.
        totaltime.text = "" + improvedButtonEnableOrDisable();
    }

    /// <summary>
    /// Builds the fighter view and then judges progress, which relies on fightnumber already set in
    /// Awake.
    /// </summary>
    private void Start()
    {
        // PlayerPrefs.GetInt gives 0 for a missing key, so without a stored choice fighter 0 is
        // used.
        int fighter = PlayerPrefs.GetInt("ArcadeFighterChoose");
        BtnImageSetUp(fighter);
        // Sets the sprite whose name CheckCampaignProgress later sends to the character
        // achievement, so this must come before that call.
        FighterChosen.GetComponent<Image>().sprite = sprites[fighter];
        // Chooses the buttons, sound and end-of-ladder handling from fightnumber.
        CheckCampaignProgress();
    }

    /// <summary>
    /// Fills the nine buttons with opponent sprites for the given fighter. In every case the list
    /// leaves out that fighter's own sprite, so a fighter never meets itself. Any fighter outside
    /// 0 to 11 matches no case and the buttons keep their scene sprites.
    /// </summary>
    void BtnImageSetUp(int fighter)
    {
        switch (fighter)
        {
            case 0:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[3];
                buttons[3].GetComponent<Image>().sprite = sprites[5];
                buttons[4].GetComponent<Image>().sprite = sprites[7];
                buttons[5].GetComponent<Image>().sprite = sprites[4];
                buttons[6].GetComponent<Image>().sprite = sprites[10];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 1:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[3];
                buttons[2].GetComponent<Image>().sprite = sprites[5];
                buttons[3].GetComponent<Image>().sprite = sprites[7];
                buttons[4].GetComponent<Image>().sprite = sprites[4];
                buttons[5].GetComponent<Image>().sprite = sprites[0];
                buttons[6].GetComponent<Image>().sprite = sprites[10];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 2:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[3];
                buttons[3].GetComponent<Image>().sprite = sprites[5];
                buttons[4].GetComponent<Image>().sprite = sprites[7];
                buttons[5].GetComponent<Image>().sprite = sprites[4];
                buttons[6].GetComponent<Image>().sprite = sprites[0];
                buttons[7].GetComponent<Image>().sprite = sprites[10];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 3:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[5];
                buttons[3].GetComponent<Image>().sprite = sprites[7];
                buttons[4].GetComponent<Image>().sprite = sprites[4];
                buttons[5].GetComponent<Image>().sprite = sprites[0];
                buttons[6].GetComponent<Image>().sprite = sprites[10];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 4:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[3];
                buttons[3].GetComponent<Image>().sprite = sprites[5];
                buttons[4].GetComponent<Image>().sprite = sprites[7];
                buttons[5].GetComponent<Image>().sprite = sprites[0];
                buttons[6].GetComponent<Image>().sprite = sprites[10];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 5:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[3];
                buttons[3].GetComponent<Image>().sprite = sprites[7];
                buttons[4].GetComponent<Image>().sprite = sprites[4];
                buttons[5].GetComponent<Image>().sprite = sprites[0];
                buttons[6].GetComponent<Image>().sprite = sprites[10];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 6:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[3];
                buttons[3].GetComponent<Image>().sprite = sprites[7];
                buttons[4].GetComponent<Image>().sprite = sprites[5];
                buttons[5].GetComponent<Image>().sprite = sprites[4];
                buttons[6].GetComponent<Image>().sprite = sprites[0];
                buttons[7].GetComponent<Image>().sprite = sprites[10];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 7:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[3];
                buttons[3].GetComponent<Image>().sprite = sprites[5];
                buttons[4].GetComponent<Image>().sprite = sprites[4];
                buttons[5].GetComponent<Image>().sprite = sprites[0];
                buttons[6].GetComponent<Image>().sprite = sprites[10];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 8:
                buttons[0].GetComponent<Image>().sprite = sprites[1];
                buttons[1].GetComponent<Image>().sprite = sprites[3];
                buttons[2].GetComponent<Image>().sprite = sprites[5];
                buttons[3].GetComponent<Image>().sprite = sprites[7];
                buttons[4].GetComponent<Image>().sprite = sprites[4];
                buttons[5].GetComponent<Image>().sprite = sprites[0];
                buttons[6].GetComponent<Image>().sprite = sprites[10];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 9:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[3];
                buttons[3].GetComponent<Image>().sprite = sprites[7];
                buttons[4].GetComponent<Image>().sprite = sprites[5];
                buttons[5].GetComponent<Image>().sprite = sprites[4];
                buttons[6].GetComponent<Image>().sprite = sprites[0];
                buttons[7].GetComponent<Image>().sprite = sprites[10];
                buttons[8].GetComponent<Image>().sprite = sprites[6];
                break;
            case 10:
                buttons[0].GetComponent<Image>().sprite = sprites[11];
                buttons[1].GetComponent<Image>().sprite = sprites[1];
                buttons[2].GetComponent<Image>().sprite = sprites[3];
                buttons[3].GetComponent<Image>().sprite = sprites[7];
                buttons[4].GetComponent<Image>().sprite = sprites[5];
                buttons[5].GetComponent<Image>().sprite = sprites[4];
                buttons[6].GetComponent<Image>().sprite = sprites[0];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
            case 11:
                buttons[0].GetComponent<Image>().sprite = sprites[1];
                buttons[1].GetComponent<Image>().sprite = sprites[3];
                buttons[2].GetComponent<Image>().sprite = sprites[7];
                buttons[3].GetComponent<Image>().sprite = sprites[5];
                buttons[4].GetComponent<Image>().sprite = sprites[4];
                buttons[5].GetComponent<Image>().sprite = sprites[0];
                buttons[6].GetComponent<Image>().sprite = sprites[10];
                buttons[7].GetComponent<Image>().sprite = sprites[6];
                buttons[8].GetComponent<Image>().sprite = sprites[9];
                break;
        }
    }

    /// <summary>
    /// Walks the nine fight keys in ladder order and stops at the first key that is missing or not
    /// above zero. Every fight before that point gets its button made non-interactable and adds its
    /// time to the total. The stopping fight gets its arrow shown and its key stored in
    /// fightnumber. Keys after the stop are never read, even if they hold times. Example: FightOne
    /// 30.5, FightTwo 42 and FightThree missing disables buttons 0 and 1, shows arrows[2], sets
    /// fightnumber to "FightThree" and returns 72.5.
    /// </summary>
    float improvedButtonEnableOrDisable()
    {
        // Each time stays 0 unless its fight and all earlier ones are done, so the sum only covers
        // the unbroken run from FightOne.
        float timeOne = 0;
        float timeTwo = 0;
        float timeThree = 0;
        float timeFour = 0;
        float timeFive = 0;
        float timeSix = 0;
        float timeSeven = 0;
        float timeEight = 0;
        float timeNine = 0;

        // A missing key and a stored value of 0 or less are handled alike at every level. Both
        // mean the fight is not done, which is how the zeros written by ResetYES restart the
        // ladder.
        if (PlayerPrefs.HasKey("FightOne"))
        {
            //Level one Complete
            if (PlayerPrefs.GetFloat("FightOne") > 0)
            {
                buttons[0].interactable = false;
                timeOne = PlayerPrefs.GetFloat("FightOne");

                if (PlayerPrefs.HasKey("FightTwo"))
                {
                    //Level two Complete
                    if(PlayerPrefs.GetFloat("FightTwo")>0)
                    {
                        buttons[1].interactable = false;
                        timeTwo = PlayerPrefs.GetFloat("FightTwo");

                        if(PlayerPrefs.HasKey("FightThree"))
                        {
                            //Level three Complete
                            if(PlayerPrefs.GetFloat("FightThree") > 0)
                            {
                                buttons[2].interactable = false;
                                timeThree = PlayerPrefs.GetFloat("FightThree");

                                if(PlayerPrefs.HasKey("FightFour"))
                                {
                                    //Level four complete
                                    if(PlayerPrefs.GetFloat("FightFour") > 0)
                                    {
                                        buttons[3].interactable = false;
                                        timeFour = PlayerPrefs.GetFloat("FightFour");

                                        if(PlayerPrefs.HasKey("FightFive"))
                                        {
                                            //Level five complete
                                            if(PlayerPrefs.GetFloat("FightFive") > 0)
                                            {
                                                buttons[4].interactable = false;
                                                timeFive = PlayerPrefs.GetFloat("FightFive");

                                                if(PlayerPrefs.HasKey("FightSix"))
                                                {
                                                   //Level six complete
                                                   if(PlayerPrefs.GetFloat("FightSix") > 0 )
                                                   {
                                                        buttons[5].interactable = false;
                                                        timeSix = PlayerPrefs.GetFloat("FightSix");

                                                        if(PlayerPrefs.HasKey("FightSeven"))
                                                        {
                                                            //level seven complete
                                                            if(PlayerPrefs.GetFloat("FightSeven") > 0)
                                                            {
                                                                buttons[6].interactable = false;
                                                                timeSeven = PlayerPrefs.GetFloat("FightSeven");

                                                                if (PlayerPrefs.HasKey("FightEight"))
                                                                {
                                                                    //level 8 complete
                                                                    if(PlayerPrefs.GetFloat("FightEight") >0)
                                                                    {
                                                                        buttons[7].interactable = false;
                                                                        timeEight = PlayerPrefs.GetFloat("FightEight");

                                                                        if(PlayerPrefs.HasKey("FightNine"))
                                                                        {
                                                                            //level nine complete
                                                                            if(PlayerPrefs.GetFloat("FightNine") >0)
                                                                            {
                                                                                // All nine are done, so no arrow is shown and
                                                                                // fightnumber becomes the marker that
                                                                                // CheckCampaignProgress and improvedPlayArcadeButton
                                                                                // test for.
                                                                                buttons[8].interactable = false;
                                                                                timeNine = PlayerPrefs.GetFloat("FightNine");
                                                                                fightnumber = "Complete";
                                                                            }
                                                                            else
                                                                            {
                                                                                // FightNine is present but not above zero, for
                                                                                // example after a reset, so it is the next fight.
                                                                                arrows[8].SetActive(true);
                                                                                fightnumber = "FightNine";
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // FightNine was never stored, so it is the next
                                                                            // fight, the same as the zeroed case above.
                                                                            arrows[8].SetActive(true);
                                                                            fightnumber = "FightNine";
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        arrows[7].SetActive(true);
                                                                        fightnumber =  "FightEight";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    arrows[7].SetActive(true);
                                                                    fightnumber =  "FightEight";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                arrows[6].SetActive(true);
                                                                fightnumber = "FightSeven";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            arrows[6].SetActive(true);
                                                            fightnumber = "FightSeven";
                                                        }
                                                   }
                                                   else
                                                   {
                                                       arrows[5].SetActive(true);
                                                       fightnumber =  "FightSix";
                                                   }
                                                }
                                                else
                                                {
                                                    arrows[5].SetActive(true);
                                                    fightnumber = "FightSix";
                                                }
                                            }
                                            else
                                            {
                                                arrows[4].SetActive(true);
                                                fightnumber = "FightFive";
                                            }
                                        }
                                        else
                                        {
                                            arrows[4].SetActive(true);
                                            fightnumber = "FightFive";
                                        }
                                    }
                                    else
                                    {
                                        arrows[3].SetActive(true);
                                        fightnumber = "FightFour";
                                    }
                                }
                                else
                                {
                                    arrows[3].SetActive(true);
                                    fightnumber = "FightFour";
                                }
                            }
                            else
                            {
                                arrows[2].SetActive(true);
                                fightnumber = "FightThree";
                            }
                        }
                        else
                        {
                            arrows[2].SetActive(true);
                            fightnumber = "FightThree";
                        }
                    }
                    else
                    {
                        arrows[1].SetActive(true);
                        fightnumber = "FightTwo";
                    }
                }
                else
                {
                    arrows[1].SetActive(true);
                    fightnumber = "FightTwo";
                }
            }
            else
            {
                arrows[0].SetActive(true);
                fightnumber = "FightOne";
            }
        }
        else
        {
            // With no progress at all the ladder starts at FightOne and no button is disabled.
            arrows[0].SetActive(true);
            fightnumber = "FightOne";
        }

        // The sum is in whatever unit the fight keys are stored in; the same figure is shown by
        // Awake.
        return timeOne + timeTwo + timeThree + timeFour + timeFive + timeSix + timeSeven + timeEight + timeNine;
    }

    /// <summary>
    /// Confirms a reset. Each fight key that already exists is overwritten with 0, and keys that
    /// were never stored stay absent; both states read as not done in
    /// improvedButtonEnableOrDisable. The player is then sent back to character choice.
    /// </summary>
    public void ResetYES()
    {
        // HasKey guards keep the reset from creating keys, so a fresh install gets no new entries.
        if (PlayerPrefs.HasKey("FightOne"))
        {
            PlayerPrefs.SetFloat("FightOne", 0);
        }
        if (PlayerPrefs.HasKey("FightTwo"))
        {
            PlayerPrefs.SetFloat("FightTwo", 0);
        }
        if (PlayerPrefs.HasKey("FightThree"))
        {
            PlayerPrefs.SetFloat("FightThree", 0);
        }
        if (PlayerPrefs.HasKey("FightFour"))
        {
            PlayerPrefs.SetFloat("FightFour", 0);
        }
        if (PlayerPrefs.HasKey("FightFive"))
        {
            PlayerPrefs.SetFloat("FightFive", 0);
        }
        if (PlayerPrefs.HasKey("FightSix"))
        {
            PlayerPrefs.SetFloat("FightSix", 0);
        }
        if (PlayerPrefs.HasKey("FightSeven"))
        {
            PlayerPrefs.SetFloat("FightSeven", 0);
        }
        if (PlayerPrefs.HasKey("FightEight"))
        {
            PlayerPrefs.SetFloat("FightEight", 0);
        }
        if (PlayerPrefs.HasKey("FightNine"))
        {
            PlayerPrefs.SetFloat("FightNine", 0);
        }
        // Clears the remaining arcade state so the next run starts from scratch.
        PlayerPrefs.SetInt("ArcadeChosen", 0);
        // A 0 here makes CheckCampaignProgress show the completion panel again when the next
        // ladder is finished.
        PlayerPrefs.SetInt("campaigncomplete", 0);
        PlayerPrefs.SetString("ArcadeOrNormal", "Arcade");
        // A 0 here lets the normal music play on the next visit to this screen.
        PlayerPrefs.SetInt("FirstCampaignScreen", 0);

        // Loading a new scene ends this screen, so nothing after this call would see the reset
        // state here.
        SceneManager.LoadScene("ChooseACharacter");
    }

    /// <summary>
    /// Cancels a reset by hiding the panel; no stored data changes.
    /// </summary>
    public void ResetNo()
    {
        resetPanel.SetActive(false);
    }

    /// <summary>
    /// Sums all nine stored times without regard to ladder order, so a time kept for a later fight
    /// counts even when an earlier fight is not done. This can differ from the Awake total, but
    /// CheckCampaignProgress calls it only once all nine are above zero, where both give the same
    /// sum.
    /// </summary>
    public float TotalTime()
    {
        float timeOne = 0;
        float timeTwo = 0;
        float timeThree = 0;
        float timeFour = 0;
        float timeFive = 0;
        float timeSix = 0;
        float timeSeven = 0;
        float timeEight = 0;
        float timeNine = 0;

        // Missing keys add 0, so with no progress at all the result is 0.
        if (PlayerPrefs.HasKey("FightOne"))
        {
            timeOne = PlayerPrefs.GetFloat("FightOne");
        }
        if (PlayerPrefs.HasKey("FightTwo"))
        {
            timeTwo = PlayerPrefs.GetFloat("FightTwo");
        }
        if (PlayerPrefs.HasKey("FightThree"))
        {
            timeThree = PlayerPrefs.GetFloat("FightThree");
        }
        if (PlayerPrefs.HasKey("FightFour"))
        {
            timeFour = PlayerPrefs.GetFloat("FightFour");
        }
        if (PlayerPrefs.HasKey("FightFive"))
        {
            timeFive = PlayerPrefs.GetFloat("FightFive");
        }
        if (PlayerPrefs.HasKey("FightSix"))
        {
            timeSix = PlayerPrefs.GetFloat("FightSix");
        }
        if (PlayerPrefs.HasKey("FightSeven"))
        {
            timeSeven = PlayerPrefs.GetFloat("FightSeven");
        }
        if (PlayerPrefs.HasKey("FightEight"))
        {
            timeEight = PlayerPrefs.GetFloat("FightEight");
        }
        if (PlayerPrefs.HasKey("FightNine"))
        {
            timeNine = PlayerPrefs.GetFloat("FightNine");
        }

        // Example: nine fights of 40 each give 360.
        return timeOne + timeTwo + timeThree + timeFour + timeFive + timeSix + timeSeven + timeEight + timeNine;
    }

    /// <summary>
    /// Opens the reset confirmation; calling it while the panel is already open does nothing.
    /// </summary>
    public void ResetBtn()
    {
        if (!resetPanel.activeSelf)
        {
            resetPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Leaves for the first scene without changing any stored progress.
    /// </summary>
    public void MenuBtn()
    {
       SceneManager.LoadScene("FirstScene");
    }

    /// <summary>
    /// Used from the completion panel. It stores campaigncomplete as 1 so the panel stays hidden on
    /// later visits to a finished ladder, until ResetYES sets the flag back to 0.
    /// </summary>
    public void PanelMenuBtn()
    {
        PlayerPrefs.SetInt("campaigncomplete", 1);
        SceneManager.LoadScene("FirstScene");
    }

    /// <summary>
    /// Runs from Start after improvedButtonEnableOrDisable has set fightnumber. A finished ladder
    /// unlocks the achievements, may record a best score, decides the completion panel, plays the
    /// win music and swaps the play button for restart. An unfinished ladder shows play and may
    /// start the normal music.
    /// </summary>
    private void CheckCampaignProgress()
    {
        // Only the exact marker set when FightNine is above zero counts as done.
        if (fightnumber == "Complete")
        {
            //unlock
            PlayServices.unlockCampaignAchivement();
            // The achievement is keyed by the chosen fighter's sprite name, which Start set before
            // this runs.
            PlayServices.unlockCharacterAchivement(FighterChosen.GetComponent<Image>().sprite.name);
            //check if current score is best
            if (PlayerPrefs.HasKey("bestscore"))
            {
                // A new total replaces the stored best only when it is strictly greater, so an
                // equal total sends nothing to the leaderboard.
                if (TotalTime() > PlayerPrefs.GetFloat("bestscore"))
                {
                    PlayerPrefs.SetFloat("bestscore", TotalTime());
                    // The leaderboard gets an int of the total times 1000, with the fraction cut
                    // off. For example, a total of 72.5 is sent as 72500.
                    PlayServices.putscore("LEADERBOARD_ID_PLACEHOLDER", (int)(TotalTime() * 1000));
                }
            }
            else
            {
                // The first finished ladder always sets the best score and posts it.
                PlayerPrefs.SetFloat("bestscore", TotalTime());
                PlayServices.putscore("LEADERBOARD_ID_PLACEHOLDER", (int)(TotalTime() * 1000));
            }

            //check to show complete campaign panel
            if (PlayerPrefs.HasKey("campaigncomplete"))
            {
                // Only 1 hides the panel and only 0 shows it. Any other stored value leaves the
                // panel in its scene state.
                if(PlayerPrefs.GetInt("campaigncomplete") == 1)
                {
                    completeCampaignPanel.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("campaigncomplete") == 0)
                {
                    completeCampaignPanel.SetActive(true);
                }
            }
            else
            {
                // Without the flag, as before the first reset or PanelMenuBtn call, the panel is
                // shown.
                completeCampaignPanel.SetActive(true);
            }

            // A missing SoundOFFON key is treated like "ON"; any other stored string stays silent.
            if (PlayerPrefs.HasKey("SoundOFFON"))
            {
                if (PlayerPrefs.GetString("SoundOFFON") == "ON")
                {
                    GameUtils.playSoundBackGround(win, GetComponent<AudioSource>());
                }
            }
            else
            {
                // Sound was never set, so the win music plays by default.
                GameUtils.playSoundBackGround(win, GetComponent<AudioSource>());
            }

            // A finished ladder offers only restart.
            playbtn.SetActive(false);
            restartbtn.SetActive(true);
        }
        else
        {
            // An unfinished ladder offers play and hides restart.
            playbtn.SetActive(true);
            restartbtn.SetActive(false);
            if (PlayerPrefs.HasKey("SoundOFFON"))
            {
                // Both conditions must hold: sound on and FirstCampaignScreen at 0. A missing
                // FirstCampaignScreen reads as 0 through GetInt.
                if (PlayerPrefs.GetString("SoundOFFON") == "ON" && PlayerPrefs.GetInt("FirstCampaignScreen") == 0)
                {
                    GameUtils.playSoundBackGround(normal, GetComponent<AudioSource>());
                }
            }
            else
            {
                // With no sound setting stored, music depends only on FirstCampaignScreen.
                if (PlayerPrefs.GetInt("FirstCampaignScreen") == 0)
                {
                    GameUtils.playSoundBackGround(normal, GetComponent<AudioSource>());
                }
            }
        }
    }

    /// <summary>
    /// Launches the next fight. It stores fightnumber under FightNumber, finds the scene object
    /// whose name equals that key, and maps that object's sprite name to an opponent index from 0
    /// to 11 in ArcadeOponent. Then it loads the game scene.
    /// </summary>
    public void improvedPlayArcadeButton()
    {
        // Saved before any lookup, so the game scene can read which fight key to fill in.
        PlayerPrefs.SetString("FightNumber", fightnumber);
        // Shown before the lookup and the switch. If the sprite name matches no case, no scene is
        // loaded and the text stays visible.
        loadingText.SetActive(true);
        // With "Complete" no lookup is made, and the switch uses whatever fightoponent already
        // held, which is null unless an earlier call in this scene assigned it.
        if (fightnumber != "Complete")
        {
            // Relies on a scene object named exactly like the key, for example "FightThree", with
            // an Image whose sprite BtnImageSetUp may have replaced for the chosen fighter.
            fightoponent = GameObject.Find(fightnumber).GetComponent<Image>().sprite.name;
        }
        // Each case writes the same two keys and loads the same scene; only the ArcadeOponent
        // index differs, from 0 in the first case to 11 in the last.
        switch (fightoponent)
        {
            case "Navalny":
                PlayerPrefs.SetInt("ArcadeOponent", 0);
                // Resetting FirstCampaignScreen to 0 before every fight lets the normal music
                // start again when play returns to this screen.
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                // LoadScene runs after both PlayerPrefs writes, so the game scene can read the new
                // opponent and fight key.
                SceneManager.LoadScene("GameScene");
                break;
            case "Titov":
                PlayerPrefs.SetInt("ArcadeOponent", 1);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Zyuganov":
                PlayerPrefs.SetInt("ArcadeOponent", 2);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Yavlinsky":
                PlayerPrefs.SetInt("ArcadeOponent", 3);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Ksenia":
                PlayerPrefs.SetInt("ArcadeOponent", 4);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Maksim":
                PlayerPrefs.SetInt("ArcadeOponent", 5);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Pavel":
                PlayerPrefs.SetInt("ArcadeOponent", 6);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Baburin":
                PlayerPrefs.SetInt("ArcadeOponent", 7);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Mironov":
                PlayerPrefs.SetInt("ArcadeOponent", 8);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Putin":
                PlayerPrefs.SetInt("ArcadeOponent", 9);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            case "Zhirinovsky":
                PlayerPrefs.SetInt("ArcadeOponent", 10);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
            // The last case stores index 11, the highest one this screen writes.
            case "Maltsev":
                PlayerPrefs.SetInt("ArcadeOponent", 11);
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
                SceneManager.LoadScene("GameScene");
                break;
        }
    }
}
