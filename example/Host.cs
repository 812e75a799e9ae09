// The engine's part: starts the game on build scene 0 and runs frames from commands typed on
// standard input, one a line (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    public static void Start() => Engine.Run(Scenes.Build);

    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "frames" when words.Length == 2 && int.TryParse(words[1], out var count):
                for (var i = 0; i < count && !Engine.HasQuit; i++) Engine.Frame();
                break;
            case "key" when words.Length == 2:
                Input.PressKey(words[1]);
                break;
            case "button" when words.Length == 2:
                Input.PressButton(words[1]);
                break;
            case "axis" when words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var value):
                Input.SetAxis(words[1], value);
                break;
            case "call" when words.Length == 3:
                Find(words[1])?.SendMessage(words[2]);
                break;
            case "enter" when words.Length == 3:
                Trigger(words[1], "OnTriggerEnter", words[2]);
                break;
            case "stay" when words.Length == 3:
                Trigger(words[1], "OnTriggerStay", words[2]);
                break;
            case "exit" when words.Length == 3:
                Trigger(words[1], "OnTriggerExit", words[2]);
                break;
            case "show" when words.Length == 2:
                var shown = Find(words[1]);
                if (shown) Console.WriteLine(Show(shown));
                break;
            default:
                Console.WriteLine("unknown command: " + line.Trim());
                break;
        }
        Engine.LoadPendingScene();
        if (Engine.HasQuit) Console.WriteLine("quit");
    }

    // An object of the loaded scene by name, inactive ones included.
    public static GameObject Find(string name)
    {
        var found = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (!found) Console.WriteLine("unknown object: " + name);
        return found;
    }

    // B's first enabled collider enters, stays in or leaves A's trigger.
    static void Trigger(string a, string message, string b)
    {
        GameObject trigger = Find(a), other = Find(b);
        if (!trigger || !other) return;
        var collider = other.GetComponents<Collider>().FirstOrDefault(c => c.enabled);
        if (collider) trigger.SendMessage(message, collider, SendMessageOptions.DontRequireReceiver);
        else Console.WriteLine(b + " has no enabled collider");
    }

    // The object's name, active flag and place, then each component with its public state.
    static string Show(GameObject shown)
    {
        var transform = shown.transform;
        var line = $"{shown.name} {(shown.activeSelf ? "active" : "inactive")} layer {shown.layer} position {transform.position} rotation {transform.rotation} scale {transform.localScale}";
        foreach (var component in shown.GetComponents<Component>())
        {
            line += " | " + component.GetType().Name;
            foreach (var member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                if (member.DeclaringType == typeof(UnityEngine.Object) || member.DeclaringType == typeof(Component)) continue;
                if (member is FieldInfo field) line += $" {field.Name}={Format(field.GetValue(component))}";
                else if (member is PropertyInfo property && property.GetIndexParameters().Length == 0)
                    line += $" {property.Name}={Format(property.GetValue(component))}";
            }
        }
        return line;
    }

    static string Format(object value) => value switch
    {
        null => "null",
        UnityEngine.Object named => named.name,
        IDictionary parameters => "{" + string.Join(", ", parameters.Keys.Cast<object>().Select(k => k + "=" + Format(parameters[k]))) + "}",
        IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };
}
