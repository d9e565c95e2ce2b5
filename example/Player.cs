/*
 * Drives the game from text lines: Start resets the host, registers the levels and loads level 0,
 * after which Do carries out one action line at a time. Do resolves the target object with Find,
 * then runs Host.Step one or more times, each a frame of 1/30 s, optionally with a callback that
 * acts on the target. Show walks the active hierarchy and prints each object's components, with
 * Describe and Value reducing each component to its public scalar members.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's side of the host: starts the game and carries out one action a line (click, tap,
/// drag, slide, key, wait, show) in frames of 1/30 s, as README.md describes.
/// </summary>
public static class Player
{
    const float Frame = 1f / 30f;
    /// <summary>
    /// Members declared on these base types are left out of Show's output, so only members declared
    /// by derived classes, such as the game's and UI components, are printed.
    /// </summary>
    static readonly Type[] Engine = { typeof(object), typeof(UnityEngine.Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

    public static void Start(RuntimePlatform platform, int width, int height, string prefsFile, bool adFill = true)
    {
        // Levels are registered after Reset and before loading level 0, so the splash builder
        // exists when LoadLevel runs.
        Host.Reset(platform, width, height, prefsFile);
        Host.adFill = adFill;
        Levels.Register();
        Host.LoadLevel(0);
    }

    public static void Do(string line)
    {
        Host.Print("> " + line);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only wait and key treat words[1] as something other than an object path, so no lookup is
        // done for them.
        GameObject target = words.Length > 1 && words[0] != "wait" && words[0] != "key" ? Find(words[1]) : null;
        switch (words[0])
        {
            case "click":
            case "drag":
            case "slide":
                if (target == null || !target.activeInHierarchy)
                {
                    Host.Print(words[1] + (target == null ? " not found" : " is not active"));
                    return;
                }
                // click and tap pass true as Step's second argument, while slide, drag, key and
                // wait pass false.
                if (words[0] == "click")
                    Host.Step(Frame, true, KeyCode.None, () => Click(target));
                else if (words[0] == "slide")
                    Host.Step(Frame, false, KeyCode.None, () => target.GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture));
                else
                    Drag(target, Seconds(words[2]));
                break;
            case "tap":
                Host.Step(Frame, true);
                break;
            case "key":
                // Key names are matched case-insensitively, so "key escape" gives KeyCode.Escape.
                Host.Step(Frame, false, Enum.Parse<KeyCode>(words[1], true));
                break;
            case "wait":
                // A wait stops early once the game has set Host.quit.
                for (int frames = Seconds(words[1]); frames > 0 && !Host.quit; frames--)
                    Host.Step(Frame);
                break;
            case "show":
                if (words.Length > 1 && target == null)
                    Host.Print(words[1] + " not found");
                // A named target is shown on its own; a name that matched nothing gives a null
                // root, which the loop skips.
                foreach (Transform root in words.Length > 1 ? new[] { target?.transform } : Host.Roots.ToArray())
                    if (root != null)
                        Show(root, 0);
                break;
            default:
                Host.Print("unknown action: " + line);
                break;
        }
    }

    /// <summary>The object at a '/'-separated path of names from a root; a number picks a child by index.</summary>
    public static GameObject Find(string path)
    {
        // With several roots of the same name, the last one in Host.Roots is used.
        string[] names = path.Split('/');
        Transform found = Host.Roots.LastOrDefault(root => root.name == names[0]);
        foreach (string name in names.Skip(1))
        {
            if (found == null)
                return null;
            // A child name is tried first; only when no child has that name is a number used as an
            // index. For example, Canvas/MainMenuScreen/0 gives the first child of MainMenuScreen.
            found = found.Find(name) ?? (int.TryParse(name, out int index) && index < found.childCount ? found.GetChild(index) : null);
        }
        return found == null ? null : found.gameObject;
    }

    /// <summary>A tap on the object: its Button, else its Toggle or UIToggle flips, else OnMouseDown.</summary>
    static void Click(GameObject target)
    {
        // Only the first matching kind is used, so an object with both a Button and a Toggle only
        // invokes the Button.
        if (target.GetComponent<Button>() is Button button)
            button.onClick.Invoke();
        else if (target.GetComponent<Toggle>() is Toggle toggle)
            toggle.isOn = !toggle.isOn;
        else if (target.GetComponent<UIToggle>() is UIToggle uiToggle)
            uiToggle.value = !uiToggle.value;
        else
            target.SendMessage("OnMouseDown");
    }

    /// <summary>BeginDrag, OnDrag each frame, then EndDrag, as an EventTrigger delivers them.</summary>
    static void Drag(GameObject target, int frames)
    {
        // A drag takes frames + 2 steps: "drag X 1" gives BeginDrag, 30 OnDrag frames and EndDrag,
        // 32 steps in all.
        Host.Step(Frame, false, KeyCode.None, () => target.SendMessage("BeginDrag"));
        for (int i = 0; i < frames; i++)
            Host.Step(Frame, false, KeyCode.None, () => target.SendMessage("OnDrag"));
        Host.Step(Frame, false, KeyCode.None, () => target.SendMessage("EndDrag"));
    }

    static int Seconds(string seconds)
    {
        // 0.5 s gives 15 frames, while anything under about 0.017 s rounds to 0 frames.
        return (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / Frame);
    }

    /// <summary>Prints the active objects under t, each with its components' public scalar values.</summary>
    static void Show(Transform t, int depth)
    {
        // An inactive object hides its whole subtree, even children that are active themselves.
        if (!t.gameObject.activeSelf)
            return;
        string components = string.Concat(t.gameObject.GetComponents<Component>().Select(Describe));
        Host.Print(new string(' ', depth * 2) + t.name + (t.gameObject.layer != 0 ? " layer=" + t.gameObject.layer : "") + components);
        foreach (Transform child in t)
            Show(child, depth + 1);
    }

    static string Describe(Component component)
    {
        // Transforms are left out, since every object has one.
        if (component is Transform)
            return "";
        var values = component.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)
            .Where(member => !Engine.Contains(member.DeclaringType))
            .Select(member => Value(component, member)).Where(value => value != null);
        // Disabled behaviours, such as the tweens Levels adds, are marked (off).
        bool off = component is Behaviour behaviour && !behaviour.enabled;
        return " " + component.GetType().Name + (off ? "(off)" : "") + "{" + string.Join(", ", values) + "}";
    }

    static string Value(Component component, MemberInfo member)
    {
        object value;
        if (member is FieldInfo field)
            value = field.GetValue(component);
        else if (member is PropertyInfo property && property.GetIndexParameters().Length == 0)
            value = property.GetValue(component);
        else
            return null;
        switch (value)
        {
            case bool or int or string or Enum:
                return member.Name + "=" + value;
            case float number:
                return member.Name + "=" + number.ToString("0.##", CultureInfo.InvariantCulture);
            // Only the alpha channel of a colour is printed.
            case Color color:
                return member.Name + ".a=" + color.a.ToString("0.##", CultureInfo.InvariantCulture);
            case Sprite or Texture2D:
                return member.Name + "=" + value;
            // Lists are printed only when their element type overrides ToString; otherwise, like
            // other values not matched above, the member is left out.
            case IList list when value.GetType().IsGenericType && value.GetType().GetGenericArguments()[0].GetMethod("ToString").DeclaringType != typeof(object):
                return member.Name + "=[" + string.Join("; ", list.Cast<object>()) + "]";
            default:
                return null;
        }
    }
}
