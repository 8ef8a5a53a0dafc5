/*
 * Runs the game from typed commands. Launch loads the intro and runs frames until the menu scene
 * is current. Each Run parses one line and acts on the live objects EngineHost holds: a button's
 * onClick, a slider, a method found by reflection, a trigger message, a key or an earning. It then
 * runs one more frame so the game can react, and returns a reply or null. Find is the lookup all
 * commands share, and it prefers active objects of a name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TapjoyUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: loads the intro, runs frames, and turns typed lines into taps, keys and
/// the physics' part. It holds no game rule.
/// </summary>
public static class Game
{
    /// <summary>Registers the scenes, loads the intro and runs frames until the menu has started.</summary>
    public static void Launch()
    {
        Scenes.Register();
        SceneManager.LoadSceneAsync(0);
        // The loop stops once the first loaded scene is build index 1, or after 1000 frames (20
        // seconds at 0.02 a frame), so a menu that never loads cannot hang the start.
        for (int i = 0; i < 1000 && !(SceneManager.sceneCount > 0 && SceneManager.GetSceneAt(0).buildIndex == 1); i++)
            EngineHost.Frame();
        EngineHost.Frame();
    }

    /// <summary>Runs one command, then a frame; returns what the start says back, or null.</summary>
    public static string Run(string line)
    {
        // The line splits into at most three words, and the third keeps its inner spaces, so "call
        // Type.Method two words" passes "two words" as one argument; runs of spaces between words
        // are dropped.
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        string reply = null;
        switch (words[0])
        {
            case "call":
                reply = Call(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "click":
                reply = Click(words[1]);
                break;
            case "slide":
                reply = Slide(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "wait":
                // RunSeconds already runs its own frames, so this case returns before the extra
                // frame that every other command gets.
                EngineHost.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
                return null;
            case "key":
                if (words.Length < 2 || words[1] != "escape") return "the only key is escape";
                EngineHost.PressKey(KeyCode.Escape);
                break;
            case "drive":
                if (!GUIController.IsInitialized || !GUIController.Instance) return "no race is running";
                // The number is in yards: GUIController counts 2.4 yards per unit of x, so "drive
                // 240" moves the truck 100 units and adds 240 to the distance on its next Update.
                GUIController.Instance.vehicle.transform.position += new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture) / 2.4f, 0f);
                break;
            case "enter":
            case "leave":
                GameObject target = Find(words[1]);
                if (target == null || !target.activeInHierarchy) return words[1] + " is not in the scene";
                Collider collider = target.GetComponent<Collider>();
                if (collider != null && !collider.enabled) return words[1] + "'s collider is off";
                // A temporary object with the given tag and a BoxCollider plays the other body;
                // the target is sent that collider, and the object is destroyed right after.
                GameObject other = new GameObject(words[2]) { tag = words[2] };
                target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.AddComponent<BoxCollider>());
                UnityEngine.Object.Destroy(other);
                break;
            case "show":
                reply = Show(words[1]);
                break;
            case "earn":
                // Stands for the offer wall's server reporting an earning.
                Tapjoy.RaiseEarnedCurrency("coins", int.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            default:
                return "unknown command " + words[0];
        }
        EngineHost.Frame();
        return reply;
    }

    /// <summary>The object of that name, an active one first.</summary>
    public static GameObject Find(string name)
    {
        // OrderByDescending on a bool puts active objects first and keeps creation order within
        // each group, so a hidden object is returned only when no active one has the name; no
        // match gives null.
        return EngineHost.Objects.Where(o => o.name == name).OrderByDescending(o => o.activeInHierarchy).FirstOrDefault();
    }

    /// <summary>
    /// Looks up the type named before the dot in the game's assembly and takes the first active
    /// object holding an enabled component of it. It then invokes the method whose name and
    /// parameter count (0 without an argument, 1 with one) match. An exception thrown inside is
    /// logged, and its message becomes the reply.
    /// </summary>
    static string Call(string target, string arg)
    {
        string[] parts = target.Split('.');
        Type type = typeof(GameManager).Assembly.GetType(parts[0]);
        Component component = type == null ? null : EngineHost.Objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null && (!(c is Behaviour b) || b.enabled));
        if (component == null) return "no active " + parts[0];
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (method == null) return "no method " + target;
        object[] args = arg == null ? null : new[] { Argument(arg, method.GetParameters()[0].ParameterType) };
        try
        {
            method.Invoke(component, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
            return "error: " + e.InnerException.Message;
        }
        return null;
    }

    /// <summary>
    /// Converts the text to the parameter's type. A GameObject is looked up by object name, a
    /// component is fetched from that object, and an enum is parsed by member name. Anything else
    /// goes through Convert with the invariant culture, so "2.5" becomes 2.5 for a float on any
    /// machine.
    /// </summary>
    static object Argument(string arg, Type type)
    {
        if (type == typeof(GameObject)) return Find(arg);
        if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponent(type);
        if (type.IsEnum) return Enum.Parse(type, arg);
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The checks run in order (a Button exists, it is shown, it is interactable), and the first
    /// that fails is the reply; then onClick is invoked directly.
    /// </summary>
    static string Click(string name)
    {
        GameObject go = Find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null) return "no button " + name;
        if (!go.activeInHierarchy) return name + " is not shown";
        if (!button.interactable) return name + " is not interactable";
        button.onClick.Invoke();
        return null;
    }

    /// <summary>A drag: sets the slider's value and raises its onValueChanged.</summary>
    static string Slide(string name, float value)
    {
        GameObject go = Find(name);
        Slider slider = go == null ? null : go.GetComponent<Slider>();
        if (slider == null) return "no slider " + name;
        if (!go.activeInHierarchy) return name + " is not shown";
        if (!slider.interactable) return name + " is not interactable";
        slider.value = value;
        slider.onValueChanged.Invoke(value);
        return null;
    }

    static string Show(string name)
    {
        GameObject go = Find(name);
        if (go == null) return "no object " + name;
        Text text = go.GetComponent<Text>();
        // The reply is the name with " (shown)" or " (hidden)", plus ": " and the text when the
        // object has a Text, e.g. "Score (shown): 120".
        return name + (go.activeInHierarchy ? " (shown)" : " (hidden)") + (text == null ? string.Empty : ": " + Line(text.text));
    }

    public static string Line(string text)
    {
        // Line breaks become a backslash and n, so a Text reading "Go" over "Now" prints as
        // Go\nNow on one console line.
        return text.Replace("\n", "\\n");
    }
}
