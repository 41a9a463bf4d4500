/*
 * Runs the game without the engine: Load clears the old scene, builds and wires the new one by
 * hand, then sends Awake and OnEnable to each new object and Start only after all of them. Main
 * passes standard input to Execute one line at a time. Execute sends a message, raises a media
 * plug-in event, runs frames, lists the scene or, for any other first word, walks a property path
 * from the root context. A failing command prints one error line and the loop goes on, and
 * PlayerPrefs are written once input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the game's scene as the engine would, then takes a player's input
/// from standard input, one command a line, and saves PlayerPrefs when the input ends.
/// </summary>
public static class Host
{
    static NguiRootContext _view;

    public static Root Root
    {
        // Null until something sets the view's context; a context of another type throws
        // InvalidCastException.
        get { return (Root)_view.Context; }
    }

    public static void Main()
    {
        Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Builds the scene, then sends Awake and OnEnable to every new object, then Start.
    /// </summary>
    public static void Load()
    {
        Engine.NewScene();
        // Objects that survived NewScene come first, and each new GameObject appends itself to
        // Engine.Objects, so skipping this many leaves only the ones made here; any made later by
        // Awake or Start are left out.
        int kept = Engine.Objects.Count;
        GameObject uiRoot = new GameObject("UIRoot");
        _view = uiRoot.AddComponent<NguiRootContext>();
        ViewModel viewModel = uiRoot.AddComponent<ViewModel>();
        UIController controller = uiRoot.AddComponent<UIController>();
        Camera camera = new GameObject("MainCamera").AddComponent<Camera>();
        controller.MainCamera = camera;
        controller.UIMainMenu = new GameObject("UIMainMenu");
        controller.UIInGame = new GameObject("UIInGame");
        controller.UIEndgame = new GameObject("UIEndgame");
        controller.UIPause = new GameObject("UIPause");
        controller.MenuPlayButton = new GameObject("MenuPlayButton");
        controller.MenuTableSelectSong = new GameObject("MenuTableSelectSong");

        // GameLogic's Start reads Root through ViewModel and sets both volumes, so these fields
        // must be set before the Start pass below.
        GameLogic gameLogic = new GameObject("GameLogic").AddComponent<GameLogic>();
        gameLogic.ViewModel = viewModel;
        gameLogic.MainCamera = camera;
        gameLogic.Music = gameLogic.gameObject.AddComponent<AudioSource>();
        gameLogic.Sound = gameLogic.gameObject.AddComponent<AudioSource>();
        viewModel.View = _view;
        viewModel.Model = gameLogic;
        new GameObject("NativeToolbox").AddComponent<NativeToolboxMediaKitListener>().Model = gameLogic;

        CompanyInfo companyInfo = new GameObject("CompanyInfo").AddComponent<CompanyInfo>();
        companyInfo.googleAppID = "com.example.musicgame";
        companyInfo.googleDeveloperID = "ExampleStudio";
        companyInfo.facebookPageID = "100000000000001";
        companyInfo.facebookPageName = "ExampleStudio";
        companyInfo.twitterID = "examplestudio";
        companyInfo.email = "support@example.com";

        GameObject songList = new GameObject("SongList");
        // Added disabled, so the frame loop gives it no Update, yet Awake and OnEnable below still
        // reach it because SendMessage ignores enabled.
        songList.AddComponent<UICenterOnChild>().enabled = false;
        songList.AddComponent<UICenterRefesh>();
        new GameObject("SoundManager").AddComponent<SoundManager>();

        GameObject[] scene = Engine.Objects.Skip(kept).ToArray();
        foreach (GameObject gameObject in scene)
        {
            gameObject.SendMessage("Awake", SendMessageOptions.DontRequireReceiver);
            gameObject.SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
        }
        // Start goes out only after every object has had Awake and OnEnable, so a Start can use
        // what any Awake set up.
        foreach (GameObject gameObject in scene)
        {
            gameObject.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
        }
        // Destroys whatever Awake or Start passed to Destroy before any Update frame runs.
        Engine.EndFrame();
    }

    /// <summary>
    /// Runs one command; what fails prints one error line.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string rest = line.Trim().Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "send":
                    // Missing words throw IndexOutOfRangeException, and a message that nothing
                    // receives throws from SendMessage; the catch below reports both.
                    Find(words[1]).SendMessage(words[2]);
                    break;
                case "media":
                    string[] audio = MediaFields(rest);
                    NativeToolboxAgent.RaiseAudioItemInfoArrived(new AudioFileInfo
                    {
                        title = audio[0], artist = audio[1], duration = long.Parse(audio[2]), uri = audio[3]
                    });
                    break;
                case "video":
                    string[] video = MediaFields(rest);
                    NativeToolboxAgent.RaiseVideoItemInfoArrived(new VideoFileInfo
                    {
                        title = video[0], artist = video[1], duration = long.Parse(video[2]), uri = video[3]
                    });
                    break;
                case "scanned":
                    NativeToolboxAgent.RaiseSingleNewMediaScanned(rest);
                    break;
                case "screenshot":
                    NativeToolboxAgent.RaiseScreenShotCaptured(rest);
                    break;
                case "wait":
                    // Runs frames of 1/32 s while the time passed is below the value: 'wait 0.1'
                    // runs 4 frames, and 'wait 0' runs none.
                    Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "scene":
                    PrintScene();
                    break;
                default:
                    Bind(words);
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection's Invoke, used by Bind and by SendMessage, wraps what the called method
            // throws, so the inner exception carries the useful message.
            Exception cause = e is TargetInvocationException ? e.InnerException : e;
            Console.WriteLine("error: " + line + ": " + cause.Message);
        }
    }

    static GameObject Find(string name)
    {
        GameObject gameObject = GameObject.Find(name);
        if (gameObject == null)
        {
            throw new ArgumentException("no scene object " + name);
        }
        return gameObject;
    }

    static string[] MediaFields(string text)
    {
        // A '|' inside a title or URL gives more than four fields and is rejected.
        string[] fields = text.Split('|');
        if (fields.Length != 4)
        {
            throw new FormatException("expected <title>|<artist>|<duration ms>|<uri>");
        }
        return fields;
    }

    /// <summary>
    /// What a bound NGUI widget does: the path starts at the root context, a number picks an item
    /// of a collection; the last name is a method to call with the values, or a property to set to
    /// the value or, with none, to print.
    /// </summary>
    static void Bind(string[] words)
    {
        // For a path A.B.2.C, A and B are read as properties, 2 becomes GetItem(2) on B's value,
        // and C is tried as a method first, then as a property.
        string[] path = words[0].Split('.');
        object target = Root;
        foreach (string name in path.Take(path.Length - 1))
        {
            int index;
            // A name that parses as an int is always an index; on an object without GetItem this
            // throws NullReferenceException, which is reported like any other failure.
            target = int.TryParse(name, out index)
                ? target.GetType().GetMethod("GetItem").Invoke(target, new object[] { index })
                : Property(target, name, words[0]).GetValue(target);
        }
        string last = path[path.Length - 1];
        string[] values = words.Skip(1).ToArray();
        // Matched on name and parameter count alone, with the first match winning; with no values,
        // a parameterless method of that name is called.
        MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == last && m.GetParameters().Length == values.Length);
        if (method != null)
        {
            method.Invoke(target, method.GetParameters().Select((p, i) => Value(values[i], p.ParameterType)).ToArray());
            return;
        }
        PropertyInfo property = Property(target, last, words[0]);
        // With values, only the first sets the property and the rest are ignored.
        if (values.Length == 0)
        {
            Console.WriteLine(words[0] + " = " + property.GetValue(target));
        } else {
            property.SetValue(target, Value(values[0], property.PropertyType));
        }
    }

    static PropertyInfo Property(object target, string name, string path)
    {
        PropertyInfo property = target.GetType().GetProperty(name);
        if (property == null)
        {
            throw new ArgumentException("unknown path " + path);
        }
        return property;
    }

    static object Value(string text, Type type)
    {
        // Invariant culture reads '0.5' the same on every machine; a type that Convert can't make
        // from a string, such as Color, throws InvalidCastException.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static void PrintScene()
    {
        // Lists every object, whether active, inactive or kept across scenes; components that
        // aren't Behaviours are left out.
        foreach (GameObject gameObject in Engine.Objects)
        {
            Console.WriteLine(gameObject.name + (gameObject.activeSelf ? " active" : " inactive"));
            foreach (Behaviour behaviour in gameObject.GetComponents<Behaviour>())
            {
                Console.WriteLine("  " + behaviour.GetType().Name + (behaviour.enabled ? " enabled" : " disabled"));
            }
        }
    }
}
