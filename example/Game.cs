// Plays the player's part: launches the game, loads scenes, clicks the UI's buttons, presses keys,
// swipes and waits, and prints what the screen shows and the saved game.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    public Game(string savedGame, int seed)
    {
        Host.Launch(Scenes.Names, Scenes.Build, () => Quit = true, savedGame, seed);
    }

    public bool Quit { get; private set; }

    /// <summary>
    /// Host.loadedLevel is an index into the build order, so this depends on Scenes.Names listing
    /// the scenes in the same order as the cases of Scenes.Build.
    /// </summary>
    public string Scene => Scenes.Names[Host.loadedLevel];

    // Loaded at the end of the frame, as Application.LoadLevel does.
    public void Load(string scene)
    {
        // An unknown name is turned into an ArgumentException that lists every scene, which
        // Program catches and prints, instead of being passed to Application.LoadLevel.
        if (Array.IndexOf(Scenes.Names, scene) < 0)
        {
            throw new ArgumentException("there is no scene " + scene + "; the scenes are " + string.Join(", ", Scenes.Names));
        }
        Application.LoadLevel(scene);
        // One Host.Step runs the frame at whose end the load happens, so Scene already names the
        // new scene when Load returns.
        Host.Step();
    }

    // A UI button: a public method of a component of the scene, called in the Update phase of the frame of the tap.
    public void Click(string target, string arg = null)
    {
        // The target must be exactly "Component.Method"; with no dot or several dots, c stays
        // null, the ?. chain stops before parts[1] is read, and the same "no button" error is
        // thrown. For example, "Store.X" asks Find for a component whose class is named Store.
        string[] parts = target.Split('.');
        MonoBehaviour c = parts.Length == 2 ? Find(parts[0]) as MonoBehaviour : null;
        // Only public instance methods are matched, by exact name.
        MethodInfo m = c?.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
        if (m == null)
        {
            throw new ArgumentException("no button " + target + " in " + Scene);
        }
        // Only the first parameter gets a value. It is converted with the invariant culture, so
        // "1.5" parses the same on any machine. A method with no parameters gets null. A missing
        // arg for a value-type parameter throws InvalidCastException, and a malformed number
        // throws FormatException; Program reports both.
        object value = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).FirstOrDefault();
        // The send is queued through Host.Tap so that, as the comment above says, it runs in
        // Update, and the Step that follows runs that frame.
        Host.Tap(() => Engine.Send(c, m.Name, value));
        Host.Step();
    }

    // Held for one frame, then let go.
    public void Key(string name)
    {
        Host.Press(name);
        Host.Step();
        // The second Step adds the frame after the press, so the key is let go before the next
        // command runs.
        Host.Step();
    }

    public void Swipe(string direction)
    {
        // The swipe starts at the screen centre and travels 30% of the width or height. On a
        // 1080x1920 screen, "left" goes from (540, 960) to (216, 960). "up" adds to y because
        // screen y grows upward.
        var from = new Vector2(Screen.width / 2, Screen.height / 2);
        float dx = Screen.width * 0.3f, dy = Screen.height * 0.3f;
        Vector2 to = direction switch
        {
            "left" => new Vector2(from.x - dx, from.y),
            "right" => new Vector2(from.x + dx, from.y),
            "up" => new Vector2(from.x, from.y + dy),
            "down" => new Vector2(from.x, from.y - dy),
            _ => throw new ArgumentException("swipe left, right, up or down"),
        };
        Host.Touch(from);
        Host.Step();
        Host.Touch(to);
        Host.Step();
        // The touch is at the start point for one frame and at the end point for the next. The
        // third Step gives a frame after the last touch.
        Host.Step();
    }

    // Frames at 60 a second.
    public void Wait(float seconds)
    {
        // The frame count is seconds*60 rounded: 0.5 s is 30 frames, 0.01 s rounds up to 1, and
        // zero or negative runs none. Waiting also stops as soon as the game quits.
        for (int i = 0; i < Math.Round(seconds * 60) && !Quit; i++)
        {
            Host.Step();
        }
    }

    /// <summary>
    /// Matches the runtime class's short name only, so subclasses are not found. The first match is
    /// kept unless a later one is active in the hierarchy while the kept one is not, so an active
    /// component beats an inactive one. Returns null when nothing matches.
    /// </summary>
    public Component Find(string typeName)
    {
        Component found = null;
        foreach (GameObject go in Host.Objects)
        {
            foreach (Component c in go.components)
            {
                if (c.GetType().Name == typeName && (found == null || go.activeInHierarchy && !found.gameObject.activeInHierarchy))
                {
                    found = c;
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Uses typeof(T).Name, so it finds only components whose exact class is T.
    /// </summary>
    public T Find<T>() where T : Component => (T)Find(typeof(T).Name);

    public string Show()
    {
        // The output is the scene name, then every active root object named "Canvas" as an
        // indented tree, then the music state, and, where a RunningC exists, the street.
        var s = new StringBuilder("[" + Scene + "]\n");
        foreach (GameObject go in Host.Objects)
        {
            if (go.name == "Canvas" && go.transform.parent == null && go.activeInHierarchy)
            {
                Describe(go.transform, "", s);
            }
        }
        var music = Find<ImmortalSounds>();
        if (music != null)
        {
            s.Append("Music: " + (music.audioS.isPlaying ? "playing" : "silent") + "\n");
        }
        var run = Find<RunningC>();
        if (run != null)
        {
            World(run, s);
        }
        return s.ToString();
    }

    static void Describe(Transform parent, string indent, StringBuilder s)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject go = parent.GetChild(i).gameObject;
            if (!go.activeInHierarchy)
            {
                continue;
            }
            Text label = go.GetComponent<Text>();
            // A Text's text is used only while the Text is enabled. An object without a Text shows
            // its InputField's text, or nothing.
            string text = label != null ? (label.enabled ? label.text : "") : go.GetComponent<InputField>()?.text ?? "";
            // Only empty, childless labels are dropped. Other objects, such as panels and icons,
            // are listed by name even without text.
            if (label != null && text == "" && go.transform.childCount == 0)
            {
                continue;
            }
            s.Append(indent + go.name);
            if (text != "")
            {
                // Line breaks become " | " so each object stays on one output line. A fill below
                // 1, such as 0.5, is printed as "(filled 0.50)".
                s.Append(": " + text.Replace("\n", " | "));
            }
            if (go.GetComponent<Image>() is Image image && image.fillAmount < 1)
            {
                s.Append(" (filled " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + ")");
            }
            s.Append('\n');
            Describe(go.transform, indent + "  ", s);
        }
    }

    // The street as the camera sees it: the runner, its followers and what lies ahead of it.
    void World(RunningC run, StringBuilder s)
    {
        Vector3 p = run.transform.position;
        s.Append(string.Format(CultureInfo.InvariantCulture, "Runner: x {0:0.0}, height {1:0.0}, {2} lane, {3}, time scale {4:0.00}\n",
            p.x, p.y, LaneOf(p.z), run.gameOver ? "stopped" : run.runningMode ? "invincible" : "running", Time.timeScale));
        var chaser = run.chaser.gameObject;
        s.Append(string.Format(CultureInfo.InvariantCulture, "Chaser: {0}; shadow at x {1:0.0}; particles at x {2:0.0}; curve offset {3:0.0}\n",
            chaser.activeInHierarchy ? "behind the runner" : "away", run.shadow.transform.position.x,
            run.ps.transform.position.x, Find<CurvedShaderScript>().Offset.x));
        var ads = Find<AdMobsInter>();
        if (ads.asked > 0)
        {
            s.Append("Interstitial ads asked for: " + ads.asked + "\n");
        }
        // The runner moves along -x, so "ahead" means x between p.x - 90 and p.x, both exclusive,
        // sorted nearest first. With the runner at x -200, a car at -215 prints as "15 m ahead".
        var ahead = Host.Objects
            .Where(go => go.activeInHierarchy && go.transform.position.x < p.x && go.transform.position.x > p.x - 90)
            .Where(go => go.GetComponent<ObsType>() != null || go.GetComponent<CoinsPrefabScript>() != null || go.GetComponent<Collectables>() != null
                || go.GetComponent<PowerUps>() != null || go.GetComponent<Gems>() != null)
            .OrderByDescending(go => go.transform.position.x);
        foreach (GameObject go in ahead)
        {
            Vector3 q = go.transform.position;
            s.Append(string.Format(CultureInfo.InvariantCulture, "  {0,4:0} m ahead, {1} lane: {2}\n", p.x - q.x, LaneOf(q.z), go.name));
        }
    }

    /// <summary>
    /// With Lane 3, |z| up to 1.5 (boundaries included) is middle, so z -3 is left, 0 is middle and
    /// 3 is right.
    /// </summary>
    static string LaneOf(float z) => z < -Scenes.Lane / 2 ? "left" : z > Scenes.Lane / 2 ? "right" : "middle";

    public string Prefs()
    {
        var s = new StringBuilder();
        // Keys are sorted ordinally, so the output does not depend on the culture or on the saved
        // file's order; "Zeta" comes before "alpha".
        foreach (var p in Host.SavedGame.OrderBy(p => p.Key, StringComparer.Ordinal))
        {
            s.Append(p.Key + " = " + p.Value + "\n");
        }
        return s.ToString();
    }
}
