// The start: does Unity's part for the three screens. It builds a screen's objects as its scene
// holds them, calls Awake and then Start, presses the buttons named on the command line and
// prints the screen after each step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Order matters: BuildArcade names sprites[i] after Fighters[i], so sprites[3] is named
    /// Yavlinsky.
    /// </summary>
    static readonly string[] Fighters = { "Navalny", "Titov", "Zyuganov", "Yavlinsky", "Ksenia", "Maksim", "Pavel", "Baburin", "Mironov", "Putin", "Zhirinovsky", "Maltsev" };
    /// <summary>
    /// One button object and one arrow per entry, in this order; the arrow for Fights[i] is named
    /// Arrow(i+1), so FightOne pairs with Arrow1.
    /// </summary>
    static readonly string[] Fights = { "FightOne", "FightTwo", "FightThree", "FightFour", "FightFive", "FightSix", "FightSeven", "FightEight", "FightNine" };
    /// <summary>
    /// The names accepted as the first argument; the type lets Main check every pressed button
    /// before any screen opens.
    /// </summary>
    static readonly Dictionary<string, Type> Screens = new Dictionary<string, Type>
    {
        { "AboutUsManager", typeof(AboutUsManager) },
        { "ArcadeManager", typeof(ArcadeManager) },
        { "PlayServices", typeof(PlayServices) },
    };

    /// <summary>
    /// Objects of the current screen in the order they were added, which is the order Print lists
    /// them; Open destroys and clears them before building the next screen.
    /// </summary>
    static readonly List<GameObject> screen = new List<GameObject>();
    /// <summary>
    /// Made at the first Open and kept for the whole run, so each later screen's PlayServices
    /// buttons reach the same instance.
    /// </summary>
    static PlayServices playServices;

    public static int Main(string[] args)
    {
        // All buttons are checked before Open runs, so a bad name returns 2 without calling any
        // Awake or Start; for example, AboutUsManager ResetYES fails when neither AboutUsManager
        // nor PlayServices declares a public parameterless ResetYES.
        if (args.Length == 0 || !Screens.ContainsKey(args[0]) || args.Skip(1).Any(button => ButtonOf(Screens[args[0]], button) == null))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- AboutUsManager|ArcadeManager|PlayServices [Button ...]");
            return 2;
        }
        MonoBehaviour script = Open(args[0]);
        Print();
        for (int i = 1; i < args.Length; i++)
        {
            Press(script, args[i]);
            Print();
        }
        return 0;
    }

    /// <summary>
    /// Starts PlayServices once, as the first scene does, then replaces the screen before with the
    /// named one, and returns its script after Awake and Start.
    /// </summary>
    public static MonoBehaviour Open(string name)
    {
        if (playServices == null)
        {
            playServices = new GameObject("PlayServices").AddComponent<PlayServices>();
            // Done before the screen is built, whatever the name; it is not put in screen, so
            // switching screens neither destroys nor prints it.
            Run(playServices);
        }
        foreach (GameObject obj in screen)
        {
            // Destroy takes the object out of the scene, so GameObject.Find no longer returns the
            // previous screen's objects.
            UnityEngine.Object.Destroy(obj);
        }
        screen.Clear();
        if (name == "PlayServices")
        {
            // Returned without Run, because its Awake and Start already ran when it was created.
            screen.Add(playServices.gameObject);
            return playServices;
        }
        // Every name other than ArcadeManager builds AboutUsManager; Main only passes keys of
        // Screens.
        MonoBehaviour script = name == "ArcadeManager" ? BuildArcade() : Add("AboutUsManager").AddComponent<AboutUsManager>();
        Run(script);
        return script;
    }

    /// <summary>
    /// Calls the button's public method on the screen's script, or on PlayServices.
    /// </summary>
    public static void Press(MonoBehaviour script, string button)
    {
        MethodInfo method = ButtonOf(script.GetType(), button);
        // Methods declared by PlayServices run on the shared instance rather than on the screen's
        // script; for a static method reflection ignores the target.
        method.Invoke(method.DeclaringType == typeof(PlayServices) ? playServices : script, null);
    }

    static MethodInfo ButtonOf(Type type, string button)
    {
        // The screen's own type is searched first, so a method declared by both is taken from the
        // screen.
        foreach (Type owner in new[] { type, typeof(PlayServices) })
        {
            // DeclaredOnly leaves out members inherited from the engine base classes, so only the
            // script's own public methods count as buttons.
            MethodInfo method = owner.GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            // A method that needs arguments is passed over, since Press invokes with none; the
            // search then moves on to PlayServices.
            if (method != null && method.GetParameters().Length == 0)
            {
                return method;
            }
        }
        return null;
    }

    static void Run(MonoBehaviour script)
    {
        foreach (string message in new[] { "Awake", "Start" })
        {
            // NonPublic finds private Awake and Start as well; Awake runs before Start, and a
            // script lacking one of them just skips it.
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            method?.Invoke(script, null);
        }
    }

    static GameObject Add(string name, bool active = true)
    {
        GameObject obj = new GameObject(name);
        // An inactive object is left out by GameObject.Find and printed as inactive.
        obj.SetActive(active);
        screen.Add(obj);
        return obj;
    }

    static ArcadeManager BuildArcade()
    {
        GameObject manager = Add("ArcadeManager");
        ArcadeManager arcade = manager.AddComponent<ArcadeManager>();
        manager.AddComponent<AudioSource>();
        arcade.buttons = new Button[Fights.Length];
        arcade.arrows = new GameObject[Fights.Length];
        for (int i = 0; i < Fights.Length; i++)
        {
            GameObject button = Add(Fights[i]);
            button.AddComponent<Image>();
            arcade.buttons[i] = button.AddComponent<Button>();
            // Arrows start hidden.
            arcade.arrows[i] = Add("Arrow" + (i + 1), false);
        }
        arcade.sprites = Array.ConvertAll(Fighters, fighter => new Sprite { name = fighter });
        arcade.totaltime = Add("TotalTime").AddComponent<Text>();
        arcade.resetPanel = Add("ResetPanel", false);
        arcade.completeCampaignPanel = Add("CompleteCampaignPanel", false);
        arcade.normal = new AudioClip { name = "normal" };
        arcade.win = new AudioClip { name = "win" };
        arcade.FighterChosen = Add("FighterChosen");
        arcade.FighterChosen.AddComponent<Image>();
        arcade.playbtn = Add("PlayButton");
        arcade.restartbtn = Add("RestartButton");
        arcade.loadingText = Add("LoadingText");
        return arcade;
    }

    static void Print()
    {
        foreach (GameObject obj in screen)
        {
            Text text = obj.GetComponent<Text>();
            Image image = obj.GetComponent<Image>();
            Button button = obj.GetComponent<Button>();
            // One line per object, e.g. "FightOne active, sprite Maltsev, interactable"; the text,
            // sprite and button parts appear only when the object has them, and an Image without a
            // sprite adds nothing.
            string line = obj.name + (obj.activeSelf ? " active" : " inactive");
            if (text != null)
            {
                line += ", text \"" + text.text + "\"";
            }
            if (image != null && image.sprite != null)
            {
                line += ", sprite " + image.sprite.name;
            }
            if (button != null)
            {
                line += button.interactable ? ", interactable" : ", not interactable";
            }
            Console.WriteLine(line);
        }
        Console.WriteLine();
    }
}
