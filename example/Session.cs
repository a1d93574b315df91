using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's side of the host: runs one typed line (a tap, a slide, a key, a wait, a finish-line
/// crossing or the other phone's move), runs frames, then prints what changed on screen.
/// </summary>
public class Session
{
    /// <summary>Frames run after each line, as the player looks at the screen.</summary>
    public const float Pause = 0.5f;

    /// <summary>Public methods that pay out what only an approved store purchase, a race or a level-up gives: no button taps them.</summary>
    static readonly HashSet<string> StoreOnly = new HashSet<string> { "ShopInventory.AddGems", "ShopInventory.AddAmount", "ShopInventory.UpgradeTurboLevel", "TruckShop.Buy3Trucks" };

    readonly TextWriter output;
    readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
    readonly HashSet<int> scenes = new HashSet<int>();
    PhotonPlayer remote;

    public Session(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>The engine's start: scene 0, then frames until the menu has been up for a second.</summary>
    public void Start()
    {
        Host.LoadScene(0);
        Report();
        for (int frame = 0; frame < 600 && !Host.IsLoaded(1); frame++)
        {
            Host.Frame();
            Report();
        }
        Host.Run(1f);
        Report();
    }

    public void Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1] : null;
        float wait = Pause;
        try
        {
            if (words[0] == "") return;
            Dispatch(words[0], rest, ref wait);
        }
        catch (Exception e)
        {
            output.WriteLine("  cannot do that: " + e.Message);
        }
        Host.Run(wait);
        Report();
    }

    void Dispatch(string command, string rest, ref float wait)
    {
        switch (command)
        {
            case "wait":
                wait = Number(rest);
                break;
            case "key":
                Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                break;
            case "slide":
                string[] slide = Split(rest);
                Host.Find(slide[0]).GetComponent<Slider>().value = Number(slide[1]);
                break;
            case "type":
                string[] typed = Split(rest);
                Host.Find(typed[0]).GetComponent<InputField>().text = typed[1];
                break;
            case "click":
                GameObject clicked = Host.Find(rest);
                if (!clicked.activeInHierarchy) throw new InvalidOperationException(rest + " is not on screen");
                clicked.GetComponent<Button>().onClick.Invoke();
                break;
            case "debug":
                // The debug panel of development builds: one button for each public method of the options.
                MethodInfo option = typeof(SROptions).GetMethod(rest, Type.EmptyTypes) ?? throw new ArgumentException("no SROptions." + rest);
                option.Invoke(SROptions.Current, null);
                break;
            case "cross":
                Cross(rest);
                break;
            case "remote":
                Remote(rest);
                break;
            default:
                Tap(command, rest);
                break;
        }
    }

    /// <summary>The physics the engine would do: the collider tagged so enters every trigger of the scene.</summary>
    void Cross(string tag)
    {
        Collider collider = Host.Components().OfType<Collider>().First(c => c.gameObject.activeInHierarchy && c.tag == tag);
        foreach (Component trigger in Host.Components().Where(c => c.gameObject.activeInHierarchy && c.GetType().GetMethod("OnTriggerEnter") != null).ToList())
            Host.Call(trigger, "OnTriggerEnter", collider);
    }

    /// <summary>The other phone of an online race, played by the host.</summary>
    void Remote(string command)
    {
        string[] words = Split(command);
        switch (words[0])
        {
            case "join":
                remote = PhotonNetwork.AddRemotePlayer(words[1]);
                break;
            case "truck":
                TruckInventory truck = MonoSingleton<DataController>.Instance.Get_Data().First(t => t._TruckId == int.Parse(words[1]));
                PhotonNetwork.RaiseEventAs(remote, PhotonController.NameAndTruckEvent, new object[] { remote.NickName, JsonUtility.ToJson(truck) });
                break;
            case "loaded":
                PhotonNetwork.RaiseEventAs(remote, PhotonController.LoadedEvent, null);
                break;
            case "ready":
                PhotonNetwork.RaiseEventAs(remote, PhotonController.ReadyEvent, null);
                break;
            case "throttle":
                PhotonNetwork.RaiseEventAs(remote, PhotonController.ThrottleEvent, Number(words[1]));
                break;
            case "time":
                PhotonNetwork.RaiseEventAs(remote, PhotonController.TimeEvent, Number(words[1]));
                break;
            case "received":
                // Repeats in a row (the throttle, every frame) are shown once with their count.
                List<string> shownMessages = new List<string>();
                string last = null;
                int repeats = 0;
                foreach (string message in remote.Received.Select(r => r.Key + (r.Value is float f ? "=" + f.ToString("0.00", CultureInfo.InvariantCulture) : "")).Append(null))
                {
                    if (message == last)
                    {
                        repeats++;
                        continue;
                    }
                    if (last != null) shownMessages.Add(repeats > 1 ? last + " x" + repeats : last);
                    last = message;
                    repeats = 1;
                }
                output.WriteLine("  remote received: " + string.Join(", ", shownMessages));
                break;
        }
    }

    /// <summary>A tap on a button: one public method of the scene's component, with at most one argument.</summary>
    void Tap(string target, string argument)
    {
        if (StoreOnly.Contains(target))
        {
            output.WriteLine("  " + target + " comes through the store, not a tap");
            return;
        }
        string[] parts = target.Split('.');
        Component component = Host.Components().Where(c => c.GetType().Name == parts[0]).OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (component == null)
        {
            output.WriteLine("  no " + parts[0] + " in the loaded scenes");
            return;
        }
        int count = argument == null ? 0 : 1;
        MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == count);
        if (method == null)
        {
            output.WriteLine("  no " + target + "(" + (argument == null ? "" : "argument") + ")");
            return;
        }
        object[] args = count == 0 ? new object[0] : new[] { Argument(argument, method.GetParameters()[0].ParameterType) };
        try
        {
            method.Invoke(component, args);
        }
        catch (TargetInvocationException e)
        {
            Host.Errors.Add(e.InnerException);
            output.WriteLine("  Error: " + e.InnerException.Message);
        }
    }

    static object Argument(string text, Type type)
    {
        if (type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return Number(text);
        if (type == typeof(bool)) return bool.Parse(text);
        if (type.IsEnum) return Enum.Parse(type, text);
        if (type == typeof(GameObject)) return Host.Find(text);
        if (typeof(Component).IsAssignableFrom(type)) return Host.Find(text).GetComponent(type);
        return text;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>Splits off the last word: "ENGINE RPM 5" gives "ENGINE RPM" and "5".</summary>
    static string[] Split(string text)
    {
        int space = text.LastIndexOf(' ');
        return space < 0 ? new[] { text } : new[] { text.Substring(0, space), text.Substring(space + 1) };
    }

    /// <summary>Prints the scenes loaded or unloaded and each active text, 3D text or slider value that changed.</summary>
    public void Report()
    {
        for (int i = 0; i < 4; i++)
        {
            if (Host.IsLoaded(i) && scenes.Add(i)) output.WriteLine("[scene " + i + " loaded]");
            if (!Host.IsLoaded(i) && scenes.Remove(i)) output.WriteLine("[scene " + i + " unloaded]");
        }
        Dictionary<Component, string> items = Host.Components().Where(c => c.gameObject.activeInHierarchy)
            .Select(c => (c, now: Shows(c))).Where(i => i.now != null).ToDictionary(i => i.c, i => i.now);
        foreach (Component item in shown.Keys.Where(c => !items.ContainsKey(c)).ToList()) shown.Remove(item);
        foreach (KeyValuePair<Component, string> item in items.Where(i => i.Value != ""))
        {
            if (shown.TryGetValue(item.Key, out string before) && before == item.Value) continue;
            shown[item.Key] = item.Value;
            output.WriteLine("  " + item.Key.name + ": " + item.Value.Replace("\n", " | "));
        }
    }

    static string Shows(Component item)
    {
        if (item is Text text) return text.text;
        if (item is TextMesh mesh) return mesh.text;
        if (item is Slider slider) return slider.value.ToString("0.##", CultureInfo.InvariantCulture);
        return null;
    }
}
