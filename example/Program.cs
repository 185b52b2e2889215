// The start: a console host that does the engine's part for GameController. It loads PlayerPrefs, builds the
// GamePlay scene, runs the frames, turns typed lines into clicks and into what the world outside this code
// does, and prints what changed on screen after each line. At the end of input it saves PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Session
{
    public static string RequestedScene;

    /// <summary>Builds the GamePlay scene; a requested GamePlay load builds it again, other scenes are only noted.</summary>
    public static void Start()
    {
        // Frame calls this once a requested load's progress reaches 0.9. Returning false leaves
        // that load's isDone false, so a coroutine waiting on it stays waiting; the name is still
        // recorded for the snapshot.
        EngineHost.LoadScene = name =>
        {
            RequestedScene = name;
            if (name != "GamePlay") return false;
            // The old objects, invokes, coroutines and pending load must go first, because
            // Scene.Build only adds objects and would otherwise leave a second copy of the scene
            // beside the first.
            EngineHost.ClearScene();
            Scene.Build();
            return true;
        };
        Scene.Build();
    }

    /// <summary>Carries out one typed line: a click, a press, a change from the world outside, or a wait.</summary>
    public static void Do(string line)
    {
        // The first word is the command and the rest stays whole, spaces included: "set
        // Player.FPSPlayer.hungerPoints 50" gives "set" and "Player.FPSPlayer.hungerPoints 50".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        if (words[0] == "wait")
        {
            // Returns before the trailing Frame because Run already runs at least one frame: "wait
            // 0.5" runs 30 frames and "wait 0" runs one.
            EngineHost.Run(float.Parse(rest, CultureInfo.InvariantCulture));
            return;
        }
        if (words[0] == "pref")
        {
            // The value may hold spaces, and SetPref decides from its text whether it is an int, a
            // float or a string. A key with no value throws, and Main reports that.
            string[] pair = rest.Split(' ', 2);
            EngineHost.SetPref(pair[0], pair[1]);
        }
        else if (words[0] == "set")
        {
            // The value is only the last word, so it cannot contain spaces, while the target
            // before it is split again in Set.
            int space = rest.LastIndexOf(' ');
            Set(rest.Substring(0, space), rest.Substring(space + 1));
        }
        else if (words[0] == "press")
        {
            foreach (var handler in Scene.Find(rest).GetComponents<IPointerDownHandler>())
            {
                // Each IPointerDownHandler on the found object gets its own fresh event. An
                // unknown path gives null here and a NullReferenceException.
                handler.OnPointerDown(new PointerEventData(EventSystem.current));
            }
        }
        else
        {
            // Any other first word names a public GameController method. An optional "@path" first
            // selects that object in the EventSystem, and is then cut off the arguments.
            int at = rest.IndexOf('@');
            if (at >= 0)
            {
                EventSystem.current.SetSelectedGameObject(Scene.Find(rest.Substring(at + 1).Trim()));
                rest = rest.Substring(0, at).Trim();
            }
            if (words[0] == "InappAdded") throw new ArgumentException("InappAdded is the store's purchase callback, and no store runs here");
            // Type.GetMethod(string) sees public methods only and throws AmbiguousMatchException
            // for an overloaded name. Main's catch reports both cases.
            var method = typeof(GameController).GetMethod(words[0]) ?? throw new ArgumentException("GameController has no method " + words[0]);
            var parameters = method.GetParameters();
            // A one-parameter method gets the whole rest, spaces and all. A method with more
            // parameters gets it split into words. A method with none gets no arguments, whatever
            // was typed.
            string[] texts = parameters.Length > 1 ? rest.Split(' ', StringSplitOptions.RemoveEmptyEntries) : new[] { rest };
            // Too few words throw IndexOutOfRangeException, and extra words are ignored. The
            // invariant culture makes "0.5" parse the same on every machine.
            object[] args = parameters.Select((p, i) => Convert.ChangeType(texts[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            // Exceptions thrown inside the method are caught by Send and go to the engine log, not
            // to Main's "cannot do that".
            EngineHost.Send(Scene.Controller, words[0], args);
        }
        // One frame after each command lets Update, due invokes and coroutines react before Main
        // takes the snapshot.
        EngineHost.Frame();
    }

    /// <summary>
    /// The target is either "objectPath.Component.member" or "TypeName.member" for a static.
    /// "Player.FPSPlayer.hungerPoints" gives the Player object's FPSPlayer component and its
    /// hungerPoints. "GameController.automoveflag" has no second dot, so obj stays null and a
    /// static member is set.
    /// </summary>
    static void Set(string target, string text)
    {
        int dot = target.LastIndexOf('.');
        string owner = target.Substring(0, dot), member = target.Substring(dot + 1);
        int split = owner.LastIndexOf('.');
        object obj = split < 0 ? null : Scene.Find(owner.Substring(0, split)).GetComponent(owner.Substring(split + 1));
        // For a static, the type is looked up by bare name among all types of the two assemblies.
        // First throws when none matches.
        Type type = obj?.GetType() ?? new[] { typeof(GameController), typeof(GameObject) }.SelectMany(a => a.Assembly.GetTypes()).First(t => t.Name == owner);
        var field = type.GetField(member);
        var property = type.GetProperty(member);
        // When neither a field nor a property has that name, property is null and this line
        // throws.
        Type valueType = field?.FieldType ?? property.PropertyType;
        // Enums are parsed by member name. Everything else goes through ChangeType with the
        // invariant culture.
        object value = valueType.IsEnum ? Enum.Parse(valueType, text) : Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture);
        if (field != null) field.SetValue(obj, value);
        else property.SetValue(obj, value);
    }

    /// <summary>What a player sees: each object shown or hidden, its texts and pictures, the player, the inventory, the prefs.</summary>
    public static Dictionary<string, string> Snapshot()
    {
        var state = new Dictionary<string, string>();
        foreach (var g in EngineHost.AllObjects())
        {
            // Dropping the shared canvas prefix keeps the printed keys short; Scene adds the same
            // prefix to every UI object.
            string path = Scene.PathOf(g).Replace("CF2-Realistic-FPS-Prefab-Rig/CF2-Canvas/", "");
            // The inventory's slot objects are left out; their contents appear under "inventory"
            // instead.
            if (path.Contains("/Slots/")) continue;
            // activeSelf, not activeInHierarchy, so a child shown inside a hidden parent still
            // reads "shown".
            state[path] = g.activeSelf ? "shown" : "hidden";
            foreach (var c in g.GetComponents<Component>())
            {
                if (c is Text text) state[path + " text"] = text.text;
                if (c is Image image) state[path + " image"] = $"fill {image.fillAmount:0.##}, {image.color}" + (image.sprite ? ", picture " + image.sprite.name : "");
                if (c is Slider slider) state[path + " value"] = slider.value.ToString(CultureInfo.InvariantCulture);
                if (c is Dropdown dropdown) state[path + " value"] = dropdown.value.ToString();
                if (c is Animator animator) state[path + " animation"] = animator.StateName;
                if (c is AudioSource audio) state[path + " sound"] = (audio.isPlaying ? "playing" : "stopped") + (audio.enabled ? "" : ", off") + $", volume {audio.volume:0.##}";
                // These keys are not per path, so every instance of the component writes the same
                // entry and the last one found wins.
                if (c is GameController game) state["collection"] = string.Join(", ", game.distance_list?.Select(t => t.name) ?? new string[0]) + $" (move {GameController.automoveflag}, pick up {GameController.pickupitemflag})";
                if (c is TutorialHandler tutorial) state[path + " tutorial"] = tutorial.enabled ? "on" : "off";
                if (c is FPSPlayer fps) state["player"] = $"hunger {fps.hungerPoints}, thirst {fps.thirstPoints}, health {fps.hitPoints}, at {g.transform.position}";
                if (c is CameraControl camera) state["camera"] = camera.thirdPersonActive ? "third person" : "first person";
                // currentWeapon indexes the Weapons object's children in creation order. In
                // Scene.Build that order is Hands, Axe, PickAxe, Knife, Bow, so 0 names Hands.
                if (c is PlayerWeapons weapons) state["tools held"] = string.Join(", ", weapons.GetComponentsInChildren<WeaponBehavior>(true).Where(w => w.haveWeapon).Select(w => w.name)) + "; selected " + weapons.transform.GetChild(weapons.currentWeapon).name;
                if (c is AdsHandler ads) state["ads asked for"] = ads.adsAskedFor.ToString();
                // Child 1 of the inventory panel is Slots, because Scene.Build adds Header before
                // the first slot.
                if (c is Inventory inventory) state["inventory"] = string.Join(", ", inventory.transform.GetChild(1).GetComponentsInChildren<ItemOnObject>(true).Select(i => i.item.itemName + " " + i.item.itemValue));
            }
        }
        // Prefs are part of the snapshot, so a pref set by the game shows up as a change after
        // that line.
        foreach (var pref in EngineHost.Prefs) state["pref " + pref.Key] = Convert.ToString(pref.Value, CultureInfo.InvariantCulture);
        state["time scale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
        state["scene"] = "GamePlay, load " + Scene.Loads + (RequestedScene != null ? ", asked for " + RequestedScene : "");
        return state;
    }

    /// <summary>
    /// Keys that are new or have a new value are printed with that value. Keys that disappeared,
    /// such as those of destroyed objects, come after them as "gone".
    /// </summary>
    public static IEnumerable<string> Changes(Dictionary<string, string> before, Dictionary<string, string> after) =>
        after.Where(p => !before.TryGetValue(p.Key, out var old) || old != p.Value).Select(p => p.Key + ": " + p.Value)
            .Concat(before.Keys.Where(k => !after.ContainsKey(k)).Select(k => k + ": gone"));
}

public static class Program
{
    public static void Main(string[] args)
    {
        // "--prefs file" chooses the prefs file, and playerprefs.json is the default. The flag
        // given as the last argument throws before anything runs.
        int prefs = Array.IndexOf(args, "--prefs");
        EngineHost.LoadPrefs(prefs >= 0 ? args[prefs + 1] : "playerprefs.json");
        Session.Start();
        // The first snapshot is taken before the first frame, so the first print shows what Awake,
        // Start and Update changed in that frame.
        var state = Session.Snapshot();
        EngineHost.Frame();
        Console.WriteLine("GamePlay started:");
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                // A blank line runs nothing but is still echoed, and still ends in a print, which
                // is normally empty.
                if (line.Trim() != "") Session.Do(line);
            }
            catch (Exception e)
            {
                // Reflection wraps exceptions from invoked setters in an outer exception, so the
                // inner message is the one worth showing.
                Console.WriteLine("  cannot do that: " + (e.InnerException ?? e).Message);
            }
            Print();
        }
        // Prefs reach the file only here, at the end of input. Stopping the process early loses
        // every change.
        PlayerPrefs.Save();

        // Prints the difference from the last snapshot, then makes the new snapshot the base for
        // the next line.
        void Print()
        {
            var now = Session.Snapshot();
            foreach (string change in Session.Changes(state, now)) Console.WriteLine("  " + change);
            state = now;
        }
    }
}
