// The start: plays the part that Unity plays for the scripts. It registers the scenes built in
// Scenes.cs, loads "Main" and turns the commands typed on standard input, one a line, into clicks,
// trigger and collision messages, animation events and frames (see README).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Reaches public and non-public, instance and static members, with FlattenHierarchy adding
    /// inherited public and protected statics, so Send and Member can find private message handlers
    /// and inspector fields by name.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
    static bool running = true;

    public static void Main()
    {
        // Register has to come before the first load, and UseFile does too, because scene scripts
        // such as GameStateManager read saved objectives from PlayerPrefs in Start.
        Scenes.Register();
        PlayerPrefs.UseFile("playerprefs.txt");
        Application.quitting += () => running = false;
        Execute("load Main");
        Console.WriteLine("Scene Main loaded. Type commands (see README), or quit.");
        // Stops when quit clears running or when standard input ends, and either way falls through
        // to the save.
        for (string line; running && (line = Console.ReadLine()) != null;) Execute(line);
        PlayerPrefs.Save();
    }

    public static void Execute(string line)
    {
        // Yields at most three words, and the third keeps its spaces: "set Gun WeaponBehavior.ammo
        // 50" gives set, Gun and "WeaponBehavior.ammo 50". A missing word throws, and the catch
        // below prints it.
        string[] word = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        try
        {
            switch (word[0])
            {
                case "quit": Application.Quit(); return;
                case "wait": Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); return;
                case "load": Load(word[1]); break;
                // quit, wait and show return here, so they skip the single Engine.Step that
                // follows load, set, key and sent messages.
                case "show": Show(word[1], word.Length > 2 ? word[2] : null); return;
                case "set": Set(word[1], word[2]); break;
                case "key": Engine.ReleaseKey(Enum.Parse<KeyCode>(word[1])); break;
                default: Send(word[0], word.Length > 1 ? word[1] : "", word.Length > 2 ? word[2] : null); break;
            }
            Engine.Step();
        }
        catch (Exception e)
        {
            Console.WriteLine("Can't do \"" + line + "\": " + e.Message);
        }
    }

    static void Load(string scene)
    {
        // A whole number loads by build index and other text loads by name; steps run until
        // isDone, and a null operation ends the wait at once.
        AsyncOperation load = int.TryParse(scene, out int index) ? SceneManager.LoadSceneAsync(index) : SceneManager.LoadSceneAsync(scene);
        while (load != null && !load.isDone) Engine.Step();
    }

    /// <summary>
    /// Where several objects share a name, such as the four CameraPickup objects, GameObject.Find
    /// decides which one is returned.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("there is no object named " + name);

    /// <summary>A click, trigger, collision, animation event or pickup: the text argument is made into what the method takes.</summary>
    static void Send(string objectName, string method, string text)
    {
        GameObject target = Find(objectName);
        string refusal = Refusal(target, method);
        if (refusal != null)
        {
            Console.WriteLine(refusal);
            return;
        }
        // Candidates are the methods of that name that take parameters, on any component. OrderBy
        // puts false first, so non-string parameter types are tried before string: "Enemy1" for
        // OnTriggerEnter(Collider) becomes Enemy1's Collider. Failed or null conversions are
        // skipped, and if none is left the raw text is sent.
        object value = text == null ? null : target.GetComponents<Component>()
            .SelectMany(c => c.GetType().GetMethods(Any)).Where(m => m.Name == method && m.GetParameters().Length > 0)
            .OrderBy(m => m.GetParameters()[0].ParameterType == typeof(string))
            .Select(m => TryConvert(text, m.GetParameters()[0].ParameterType)).FirstOrDefault(v => v != null) ?? text;
        target.SendMessage(method, value);
    }

    /// <summary>Why Unity would not deliver this message: an inactive object, a button that can't be pressed, colliders all off.</summary>
    static string Refusal(GameObject target, string method)
    {
        if (!target.activeInHierarchy) return target.name + " is not active";
        // the place button's click reaches CameraDrop on the player
        GameObject button = target.name + " " + method == "Player placeCamera" ? Find("PlaceCameraButton") : target;
        if (!button.activeInHierarchy || button.GetComponent<Button>() is Button click && !click.interactable) return button.name + " is not interactable";
        Collider[] colliders = target.GetComponents<Collider>();
        // An object with no colliders at all still gets trigger and collision messages; only an
        // object whose colliders are all disabled is refused.
        if ((method.StartsWith("OnTrigger") || method.StartsWith("OnCollision")) && colliders.Length > 0 && !colliders.Any(c => c.enabled))
            return target.name + " has no enabled collider";
        return null;
    }

    static object TryConvert(string text, Type type)
    {
        // Only these four failures become null, and any other exception reaches Execute's catch.
        // Find's ArgumentException lands here, so an unknown object name just drops that
        // candidate.
        try { return Convert(text, type); }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException) { return null; }
    }

    static object Convert(string text, Type type)
    {
        if (text == "null") return null;
        if (type == typeof(GameObject)) return Find(text);
        if (typeof(Component).IsAssignableFrom(type)) return Find(text).GetComponent(type);
        // Example: "12" gives a relative velocity of (0, 12, 0).
        if (type == typeof(Collision)) return new Collision { relativeVelocity = new Vector3(0, float.Parse(text, CultureInfo.InvariantCulture), 0) };
        if (type.IsEnum) return Enum.Parse(type, text);
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>Component.member on the object: a field or property, of any access.</summary>
    static (object owner, MemberInfo member) Member(GameObject target, string path)
    {
        string[] part = path.Split('.');
        // Base type names match too, so "MonoBehaviour" picks the first script on the object.
        // Without a dot, part[1] throws.
        Component component = target.GetComponents<Component>().FirstOrDefault(c => IsNamed(c.GetType(), part[0]))
            ?? throw new ArgumentException(target.name + " has no " + part[0]);
        MemberInfo member = component.GetType().GetMember(part[1], Any).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo)
            ?? throw new ArgumentException(part[0] + " has no " + part[1]);
        return (component, member);
    }

    static bool IsNamed(Type type, string name) => type != null && (type.Name == name || IsNamed(type.BaseType, name));

    /// <summary>What physics, animation or the FPS asset would change: "Component.field value".</summary>
    static void Set(string objectName, string rest)
    {
        // From "WeaponBehavior.ammo 50" this split gives the path and "50". Convert is called
        // directly rather than through TryConvert, so a value that doesn't fit the member's type
        // throws and is printed.
        string[] part = rest.Split(' ', 2);
        (object owner, MemberInfo member) = Member(Find(objectName), part[0]);
        if (member is FieldInfo field) field.SetValue(owner, Convert(part[1], field.FieldType));
        else ((PropertyInfo)member).SetValue(owner, Convert(part[1], ((PropertyInfo)member).PropertyType));
    }

    static void Show(string objectName, string path)
    {
        GameObject target = Find(objectName);
        if (path != null)
        {
            (object owner, MemberInfo member) = Member(target, path);
            object value = member is FieldInfo field ? field.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);
            Console.WriteLine(path + " = " + Format(value));
            return;
        }
        // An object that is active itself but sits in a hidden parent is, for example, LoadingBar
        // under the inactive Loading panel.
        Console.WriteLine(target.name + (target.activeInHierarchy ? " active" : target.activeSelf ? " active, in a hidden parent" : " inactive"));
        foreach (Component c in target.GetComponents<Component>())
        {
            string value = c switch
            {
                Text text => "\"" + text.text + "\"",
                Image image => "fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture),
                Slider slider => "value " + slider.value.ToString(CultureInfo.InvariantCulture),
                Button button => "interactable " + button.interactable,
                Light light => "color " + light.color + ", intensity " + light.intensity.ToString(CultureInfo.InvariantCulture),
                _ => null
            };
            if (value != null) Console.WriteLine("  " + c.GetType().Name + ": " + value);
        }
    }

    /// <summary>
    /// string is tested before IEnumerable because a string is also a sequence of chars. Lists are
    /// formatted item by item, so {1, 2} prints "[1, 2]", and numbers use invariant culture.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        string text => text,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString()
    };
}
