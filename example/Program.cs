// The example host: it does the Unity player's part on the engine stand-in. It registers the
// scenes, loads "ChooseCar", runs one frame, then takes a player's commands from standard input,
// one to a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("ChooseCar");
        Host.RunFrames(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // What follows a '#' is a comment.
            string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + string.Join(" ", words));
            string error = Run(words);
            if (error != null) Console.WriteLine(error);
            // What a load, click or pointer event does shows in the next frame, as in the engine.
            else if (words[0] == "load" || words[0] == "click" || words[0] == "pointer") Host.RunFrames(1);
        }
    }

    // Runs one command; a line saying what was wrong, or null.
    static string Run(string[] words)
    {
        string rest = string.Join(" ", words.Skip(1));
        float[] numbers = words.Skip(1).Select(Number).ToArray();
        switch (words[0])
        {
            case "load" when words.Length > 1:
                Application.LoadLevel(rest);
                return null;
            case "frames" when words.Length == 2 && int.TryParse(words[1], out int count):
                Host.RunFrames(count);
                return null;
            case "key" when words.Length == 3 && new[] { "up", "down", "left", "right", "space" }.Contains(words[1]) && (words[2] == "down" || words[2] == "up"):
                Host.SetKey(words[1], words[2] == "down");
                return null;
            case "click" when words.Length > 1:
                return Host.Click(rest);
            case "pointer" when words.Length > 2:
                bool at = numbers.Length > 3 && !float.IsNaN(numbers[^1]) && !float.IsNaN(numbers[^2]);
                int kind = words.Length - (at ? 3 : 1);
                return Host.Pointer(string.Join(" ", words[1..kind]), words[kind], at ? numbers[^2] : 0, at ? numbers[^1] : 0);
            case "put" when words.Length > 4 && numbers.TakeLast(3).All(n => !float.IsNaN(n)):
                GameObject placed = Find(string.Join(" ", words[1..^3]));
                if (placed == null) return $"no object named '{string.Join(" ", words[1..^3])}'";
                placed.transform.position = new Vector3(numbers[^3], numbers[^2], numbers[^1]);
                return null;
            case "show" when words.Length > 1:
                GameObject shown = Find(rest);
                if (shown == null) return $"no object named '{rest}'";
                Show(shown);
                return null;
            default:
                return $"unknown command '{string.Join(" ", words)}' (load, frames, key, click, pointer, put, show)";
        }
    }

    static float Number(string word) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN;

    // An active object by name or path, else any object of that name.
    static GameObject Find(string name) => GameObject.Find(name) ?? Host.Objects.FirstOrDefault(g => g.name == name);

    static void Show(GameObject shown)
    {
        string size = shown.transform is RectTransform rect ? $", size {rect.sizeDelta}" : "";
        Console.WriteLine($"{shown.name}: {(shown.activeInHierarchy ? "active" : "inactive")}, tag {shown.tag}, position {shown.transform.position}, rotation {shown.transform.eulerAngles}{size}");
        foreach (Component c in shown.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            string values = string.Join(" ", c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
                .Select(m => Describe(m, c)).Where(v => v != null));
            Console.WriteLine($"  {c.GetType().Name} {values}");
        }
    }

    // name=value for a public field or property of a plain value (number, bool, string, vector,
    // texture, friction), else null.
    static string Describe(MemberInfo member, Component c)
    {
        object value;
        if (member is FieldInfo field) value = field.GetValue(c);
        else if (member is PropertyInfo property && property.GetIndexParameters().Length == 0) value = property.GetValue(c);
        else return null;
        string text = value switch
        {
            float f => f.ToString("0.###", CultureInfo.InvariantCulture),
            int or bool or string or Vector3 or Vector2 => value.ToString(),
            Texture texture => texture.name,
            WheelFrictionCurve curve => curve.stiffness.ToString("0.###", CultureInfo.InvariantCulture),
            _ => null
        };
        return text == null ? null : member.Name + "=" + text;
    }
}
