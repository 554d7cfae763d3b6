/*
 * Drives a scripted run of the game from text. Main registers the scene builders, resets the host
 * and loads the first scene, then hands each input line to Run. Run maps the first word either to
 * a host call (frames, key and mouse input, seeding) or to an action on a named active object:
 * calling a method, typing into an input field, setting a field or printing state. A failing
 * command prints one line, and the loop goes on with the next line. Find and Show read the objects
 * the host holds at that moment, so their output depends on the frames run so far.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the scene named by the first argument ("Main Menu" by default), then
/// reads commands from standard input, one a line, and runs frames, until the input ends or the
/// game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Scenes must be registered before LoadScene, which looks the name up in Host.Scenes.
        // Reset comes first so the culture, prefs, input and quit flag start clean.
        Scenes.Register();
        Host.Reset();
        Host.LoadScene(args.Length > 0 ? args[0] : "Main Menu");
        string line;
        // Quit is tested before each read, so once a frame sets it the remaining input is left
        // unread.
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Splitting on single spaces with empty entries removed collapses runs of spaces. A
            // blank line, or one whose first word starts with #, is skipped.
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // Methods called through reflection throw TargetInvocationException, so the inner
                // message is the one shown. Parse errors and missing words
                // (IndexOutOfRangeException) land here too, and reading goes on.
                Console.WriteLine("cannot run \"" + line.Trim() + "\": " + (e.InnerException ?? e).Message);
            }
        }
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "frames":
                // For example, frames 50 runs fifty host frames and stops early if the game quits
                // during one.
                Host.RunFrames(int.Parse(words[1]));
                break;
            case "down":
                // Key names are KeyCode member names, matched case-sensitively. down marks the key
                // as held and as pressed this frame; up only clears the held state.
                Host.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "up":
                Host.Release(Enum.Parse<KeyCode>(words[1]));
                break;
            case "mouse":
                // Coordinates are parsed with the invariant culture, so decimals always use a dot.
                Host.MoveMouse(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "press":
                // Behaviours made since the last frame are started first, so the called method
                // sees the state their Start sets up.
                Host.StartPending();
                // The component called is the first one in attach order that has a public instance
                // method with this name. It is invoked with no arguments.
                Component button = Host.Components(Find(words[1])).FirstOrDefault(c => c.GetType().GetMethod(words[2], BindingFlags.Instance | BindingFlags.Public) != null);
                if (button == null)
                {
                    throw new MissingMethodException(words[1] + " has no method " + words[2]);
                }
                button.GetType().GetMethod(words[2], BindingFlags.Instance | BindingFlags.Public).Invoke(button, null);
                break;
            case "type":
                TMPro.TMP_InputField field = Find(words[1]).GetComponent<TMPro.TMP_InputField>();
                // The rest of the line, rejoined with single spaces, is typed one character at a
                // time. Each character goes through the field's validator with the caret at the
                // end of the current text, so the validator decides what each character adds.
                foreach (char typed in string.Join(" ", words.Skip(2)))
                {
                    string text = field.text;
                    int caret = text.Length;
                    field.inputValidator.Validate(ref text, ref caret, typed);
                    field.text = text;
                }
                break;
            case "set":
                // For example, set Skin2 _id 7 joins everything from the fourth word on into one
                // string and passes it to Scenes.Set, which converts it to the field's type.
                Scenes.Set(Find(words[1]), words[2], string.Join(" ", words.Skip(3)));
                break;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(words[1]));
                break;
            // This guarded case must stay before the plain show case. With no name, it lists every
            // active object that has an enabled Text or TextMeshProUGUI, in the order the host
            // made them.
            case "show" when words.Length == 1:
                foreach (GameObject shown in Host.SceneObjects.Where(o => o.activeInHierarchy))
                {
                    Text text = shown.GetComponent<Text>();
                    TMPro.TextMeshProUGUI tmp = shown.GetComponent<TMPro.TextMeshProUGUI>();
                    // && binds tighter than ||, so an object prints when either of the two
                    // components exists and is enabled.
                    if (text != null && text.enabled || tmp != null && tmp.enabled)
                    {
                        Console.WriteLine(shown.name + ": " + (text != null ? text.text : tmp.text));
                    }
                }
                break;
            case "show":
                Show(string.Join(" ", words.Skip(1)));
                break;
            default:
                throw new ArgumentException("no such command");
        }
    }

    private static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            throw new ArgumentException("no active object " + name);
        }
        return found;
    }

    // Position, z rotation, the int, float, bool and string fields of the object's scripts, and what
    // its renderers, animator, audio source and input field give out.
    private static void Show(string name)
    {
        // Find is called only for its check: a name with no active match throws before anything
        // prints. After that, every active object with that name is shown.
        Find(name);
        foreach (GameObject shown in Host.SceneObjects.Where(o => o.name == name && o.activeInHierarchy))
        {
            // The angle comes from where the rotation sends the x axis. A 90° turn about z sends
            // (1, 0, 0) to (0, 1, 0), and Atan2(1, 0) gives 90.0.
            Vector3 right = shown.transform.rotation * new Vector3(1, 0, 0);
            Console.WriteLine(name + " " + shown.transform.position + " rot " + (Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg).ToString("F1", CultureInfo.InvariantCulture));
            foreach (Component component in Host.Components(shown))
            {
                // Only these component kinds print; the null arm drops the rest. Script fields are
                // those declared on the script's own class, at any visibility, and only those of
                // type int, float, bool or string.
                string output = component switch
                {
                    MonoBehaviour script => string.Join(" ", script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(float) || f.FieldType == typeof(bool) || f.FieldType == typeof(string))
                        .Select(f => f.Name + "=" + Convert.ToString(f.GetValue(script), CultureInfo.InvariantCulture))),
                    Renderer renderer => "enabled=" + renderer.enabled + " material=" + (renderer.material != null ? renderer.material.name : ""),
                    Animator animator => "triggers=" + string.Join(" ", animator.Triggers),
                    AudioSource source => "played=" + string.Join(" ", source.Played.Select(p => p.clip.name + "@" + p.volume.ToString(CultureInfo.InvariantCulture))),
                    TMPro.TMP_InputField field => "text=" + field.text,
                    _ => null
                };
                if (output != null)
                {
                    Console.WriteLine("  " + component.GetType().Name + ": " + output);
                }
            }
        }
    }
}
