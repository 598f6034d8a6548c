// The start: does the engine's part and no more. Boots the persistent objects, loads the menu, then
// turns each typed line into the player's input and runs a frame after it.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the game from text: Main hands each console line to Execute, and every command except
/// quit and wait then advances the world by exactly one frame of FrameLength seconds.
/// </summary>
public static class Game
{
    /// <summary>
    /// Seconds per frame, which wait uses to turn time into frames: wait 1 runs 50 frames and wait
    /// 0.1 runs 5.
    /// </summary>
    public const float FrameLength = 0.02f;
    /// <summary>
    /// Set once Boot has subscribed to sceneLoaded, so calling Boot again adds no second handler,
    /// which would build each loaded scene's objects twice.
    /// </summary>
    static bool scenesJoined;

    public static void Main()
    {
        // Invariant culture makes float.Parse read 1.5 with a dot on any machine, and keeps the
        // numbers in Describe's output in one format.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Boot();
        string line;
        // ReadLine gives null at the end of input, which ends the loop just as quit does.
        while ((line = Console.ReadLine()) != null)
        {
            // Piped input is not echoed by a terminal, so the command is printed ahead of its
            // output to keep the transcript readable.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Execute(line)) break;
        }
    }

    /// <summary>Creates the persistent objects and loads the menu.</summary>
    public static void Boot()
    {
        // Every scene load, including the menu load below, becomes a call to Scenes.Build with the
        // scene's name.
        if (!scenesJoined) SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
        scenesJoined = true;

        // The Audio component gets six sources, each on its own child of the Audio object, and
        // clips that carry only a name; those names are what Describe prints.
        GameObject audioObject = new GameObject("Audio");
        Audio audio = audioObject.AddComponent<Audio>();
        audio.MenuGamePlay = Source("MenuGamePlay", audioObject);
        audio.Conversation = Source("Conversation", audioObject);
        audio.ButtonClick = Source("ButtonClick", audioObject);
        audio.VehicleSound = Source("VehicleSound", audioObject);
        audio.PublicScreaming = Source("PublicScreaming", audioObject);
        audio.MenuPlayerExpressions = Source("MenuPlayerExpressions", audioObject);
        audio.Menu = Clip("Menu");
        audio.GamePlay = Clip("GamePlay");
        audio.ButtonClip = Clip("Button");
        audio.PublicScreamingClip = Clip("PublicScreaming");
        audio.CameraPosChangeClip = Clip("CameraPosChange");
        audio.PlayerScreaming = Clip("PlayerScreaming");
        audio.PlayerSafe = Clip("PlayerSafe");
        audio.GlassBrake = Clip("GlassBreak");
        // These are Vehicle0 to Vehicle7, Conversation0 to Conversation4 and Expression0 to
        // Expression2, so the counts fix the array lengths the Audio script sees.
        audio.AllVehicleClips = Enumerable.Range(0, 8).Select(i => Clip("Vehicle" + i)).ToArray();
        audio.ConvoClips = Enumerable.Range(0, 5).Select(i => Clip("Conversation" + i)).ToArray();
        audio.MenuPlayerClips = Enumerable.Range(0, 3).Select(i => Clip("Expression" + i)).ToArray();

        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("Purchaser").AddComponent<Purchaser>();
        new GameObject("LanguageHandler").AddComponent<LanguageHandler>();
        // One frame runs with only the persistent objects present. The frame after LoadScene lets
        // the load complete, since Unity finishes it on the following frame, before the first
        // command is read.
        EngineHost.RunFrame(FrameLength);
        SceneManager.LoadScene("menu");
        EngineHost.RunFrame(FrameLength);
    }

    /// <summary>
    /// Makes a named child of parent that keeps its local transform, and returns the AudioSource
    /// added to it.
    /// </summary>
    static AudioSource Source(string name, GameObject parent)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        return g.AddComponent<AudioSource>();
    }

    /// <summary>
    /// An empty clip that carries only its name.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>Carries out one typed line; false once the player quits.</summary>
    public static bool Execute(string line)
    {
        // Runs of spaces are dropped, so "  tap   PlayButton " gives the two words tap and
        // PlayButton. An empty line gives the command "" and only runs a frame.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : string.Empty;
        // quit returns before any frame runs.
        if (command == "quit") return false;
        if (command == "wait")
        {
            // Runs frames until the seconds are covered, and the 1e-4 margin keeps float drift
            // from adding a frame. For wait 0.1, t is about 0.1 after five frames, which is not
            // below 0.0999, so exactly five run. No further frame follows the loop.
            for (float t = 0; t < float.Parse(words[1]) - 1e-4f; t += FrameLength) EngineHost.RunFrame(FrameLength);
            return true;
        }
        // show joins every later word, so names with spaces such as Main Camera can be shown.
        // Other commands take only the second word as the name, and with no second word the name
        // is null.
        string name = words.Length < 2 ? null : command == "show" ? string.Join(" ", words.Skip(1)) : words[1];
        GameObject target = name == null ? null : Named(name);
        // install names a package, not an object, so it is the one command that goes on when no
        // object has that name. A failed lookup still costs a frame.
        if (name != null && target == null && command != "install")
            Console.WriteLine("No object named " + name);
        else if (command == "tap" && words.Length == 2)
            Press(target);
        else if (command == "tap" && words.Length > 2)
            Tap(target, words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
        else if (command == "move" && words.Length > 4)
            target.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
        else if (command == "show")
            Console.WriteLine(Describe(target));
        else if (command == "pause" || command == "resume")
            EngineHost.ApplicationPause(command == "pause");
        else if (command == "offline" || command == "online")
            Application.internetReachability = command == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        else if (command == "install" && words.Length > 1)
            CaltaVoLibHandler.InstalledPackages.Add(words[1]);
        else if (command != string.Empty)
            Console.WriteLine("Commands: tap BUTTON, tap OBJECT METHOD [ARG], wait SECONDS, move OBJECT X Y Z, show OBJECT, pause, resume, offline, online, install PACKAGE, quit");
        // Every command that reaches here, even one that only printed help or an error, advances
        // exactly one frame.
        EngineHost.RunFrame(FrameLength);
        return true;
    }

    /// <summary>An active object of that name, else an inactive one (a button may point at either).</summary>
    public static GameObject Named(string name)
    {
        // Matching is by exact name over all objects. Among several matches the first active one
        // wins, then the first inactive one, and no match gives null.
        GameObject[] all = EngineHost.AllObjects.Where(g => g.name == name).ToArray();
        return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
    }

    /// <summary>A press of the button as the screen takes it: a hidden or disabled button does nothing.</summary>
    static void Press(GameObject target)
    {
        // Checks run in order: no Button, then hidden, then not interactable. An object scaled to
        // zero counts as hidden even while active, and only a press that passes all three runs the
        // onClick listeners.
        Button button = target.GetComponent<Button>();
        if (button == null) Console.WriteLine(target.name + " is not a button");
        else if (!target.activeInHierarchy || target.transform.localScale == Vector3.zero) Console.WriteLine(target.name + " is hidden: nothing happens");
        else if (!button.interactable) Console.WriteLine(target.name + " is not interactable: nothing happens");
        else button.onClick.Invoke();
    }

    // What no button carries: SetActive on the object itself, a dropdown's choice, or a message to its scripts.
    static void Tap(GameObject target, string method, string argument)
    {
        // SetActive takes true or false, and value sets the dropdown's index. In Unity that raises
        // onValueChanged when the index changes, which on the menu reaches SelectLanguage. Any
        // other method is sent as a message with the argument string, or null when none was typed.
        Dropdown dropdown = target.GetComponent<Dropdown>();
        if (method == "SetActive") target.SetActive(bool.Parse(argument));
        else if (method == "value" && dropdown != null) dropdown.value = int.Parse(argument);
        else target.SendMessage(method, argument);
    }

    /// <summary>One line: what the screen shows of the object.</summary>
    public static string Describe(GameObject target)
    {
        // UI Text is preferred over TextMesh, and newlines are written as \n so the description
        // stays on one line.
        string text = target.GetComponent<Text>() != null ? target.GetComponent<Text>().text
            : target.GetComponent<TextMesh>() != null ? target.GetComponent<TextMesh>().text : null;
        string line = target.name + (target.activeInHierarchy ? " active" : " inactive") + (text == null ? "" : ": " + text.Replace("\n", "\\n"))
            + "; position " + target.transform.position;
        Camera camera = target.GetComponent<Camera>();
        if (camera != null) line += "; camera " + (camera.enabled ? "enabled" : "disabled");
        AudioSource source = target.GetComponent<AudioSource>();
        // Volume is printed with at most two decimals: 0.5 shows as 0.5, 1 as 1 and 0.333 as 0.33.
        if (source != null)
            line += "; clip " + (source.clip == null ? "none" : source.clip.name) + (source.isPlaying ? ", playing" : ", stopped")
                + (source.mute ? ", muted" : "") + ", volume " + source.volume.ToString("0.##");
        Rigidbody body = target.GetComponent<Rigidbody>();
        if (body != null) line += "; velocity " + body.velocity;
        Button button = target.GetComponent<Button>();
        if (button != null) line += button.interactable ? "; interactable" : "; not interactable";
        // The sprite comes from an Image first, otherwise from a SpriteRenderer.
        Sprite sprite = target.GetComponent<Image>() != null ? target.GetComponent<Image>().sprite
            : target.GetComponent<SpriteRenderer>() != null ? target.GetComponent<SpriteRenderer>().sprite : null;
        if (sprite != null) line += "; sprite " + sprite.name;
        Renderer renderer = target.GetComponent<Renderer>();
        // The texture offset of the _MainTex slot is read only when a material is set.
        if (renderer != null && renderer.sharedMaterial != null) line += "; texture offset " + renderer.material.GetTextureOffset("_MainTex");
        return line;
    }
}
