// The host's part: starts the game in the main menu, then reads one command a line and plays it as
// Unity would deliver that input, one frame a command (see README.md for the commands).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using App.Strings;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// Instance members of any visibility, so Call, Set and Field can reach methods and fields that
/// only the scene's wiring or its UI events use.
/// </summary>
public static class Host
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        // The main menu is loaded before the first command is read, so every command acts on a
        // built scene.
        Start();
        string line;
        // Stops on a quit request from the game, at end of input (ReadLine gives null), or at a
        // line that is "quit" once trimmed.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.Write(Run(line));
        }
    }

    public static void Start()
    {
        // The scene builder is set before the first LoadScene, which is given the main menu's
        // name.
        PlayerLoop.BuildScene = Scenes.Build;
        PlayerLoop.LoadScene(StringTable.gfp());
    }

    /// <summary>
    /// Plays one command and returns what it prints.
    /// </summary>
    public static string Run(string line)
    {
        // Splits on single spaces and drops empty entries, so " key   A " gives the two words
        // "key" and "A".
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # print nothing and, because they return here,
        // advance no frame.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return "";
        }
        try
        {
            switch (words[0])
            {
                case "key":
                    // Parsed ignoring case, so "key space" gives KeyCode.Space; an unknown name
                    // throws and is reported as a "cannot" line.
                    KeyCode key = Enum.Parse<KeyCode>(words[1], true);
                    Input.PressKey(key);
                    if (key == KeyCode.LeftArrow || key == KeyCode.RightArrow)
                    {
                        // An arrow key also drives the matching movement axis: right and up give
                        // 1, left and down give -1.
                        Input.SetAxis(StringTable.MoveAxisX(), key == KeyCode.RightArrow ? 1f : -1f);
                    }
                    if (key == KeyCode.UpArrow || key == KeyCode.DownArrow)
                    {
                        Input.SetAxis(StringTable.MoveAxisY(), key == KeyCode.UpArrow ? 1f : -1f);
                    }
                    break;
                case "scroll":
                    Input.SetAxis(StringTable.ZoomAxis(), Number(words[1]));
                    break;
                case "down":
                    // The pointer is moved before the button goes down, so the press happens over
                    // the target cell.
                    Point(words[2], words[3]);
                    Input.SetMouseButton(int.Parse(words[1]), true);
                    break;
                case "move":
                    Point(words[1], words[2]);
                    break;
                case "up":
                    Input.SetMouseButton(int.Parse(words[1]), false);
                    break;
                case "frames":
                    // Runs one frame fewer than asked because the RunFrame after the switch adds
                    // the last: "frames 3" runs two here and one below, while "frames 1" and
                    // "frames 0" both run only that one.
                    for (int i = 1; i < int.Parse(words[1]); i++)
                    {
                        PlayerLoop.RunFrame();
                    }
                    break;
                case "call":
                    Call(words[1], words.Skip(2).ToArray());
                    break;
                case "set":
                    Set(words[1], string.Join(' ', words.Skip(2)));
                    break;
                case "button":
                    string label = string.Join(' ', words.Skip(1));
                    // Only an active button whose first Text, its own or a child's, reads exactly
                    // the joined label is pressed; no match makes First throw, which becomes a
                    // "cannot" line.
                    Button button = Components<Button>().First(b => b.gameObject.activeInHierarchy && b.gameObject.GetComponentInChildren<Text>()?.text == label);
                    button.onClick.Invoke();
                    break;
                case "show":
                    // Show returns before the frame step, so looking at the state never advances
                    // it.
                    return Show();
                default:
                    return "unknown command: " + words[0] + "\n";
            }
        }
        catch (Exception e)
        {
            // Any failure, such as a missing word, a bad number or no match, is printed with the
            // command and returns before the frame step, so no frame runs.
            return "cannot " + line.Trim() + ": " + e.Message + "\n";
        }
        // Each command that succeeds ends with exactly one frame here.
        PlayerLoop.RunFrame();
        return "";
    }

    /// <summary>
    /// Puts the pointer on the centre of a cell of the map.
    /// </summary>
    private static void Point(string x, string y)
    {
        // The first Tilemap in scene order is taken as the map; with the map built at the origin
        // and cells one unit wide, cell (3, 2) centres at world (3.5, 2.5, 0), which Camera.main
        // turns into screen pixels.
        Tilemap tilemap = Components<Tilemap>().First();
        Vector3 world = tilemap.GetCellCenterWorld(new Vector3Int(int.Parse(x), int.Parse(y), 0));
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
    }

    /// <summary>
    /// A UI event: the method on that component of the scene, public or not.
    /// </summary>
    private static void Call(string target, string[] args)
    {
        string[] parts = target.Split('.');
        Component component = Find(parts[0]);
        // Takes the first method with that name and as many parameters as words given; among
        // overloads with the same count, the first one reflection returns wins.
        MethodInfo method = component.GetType().GetMethods(Members).First(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
        // Each word is converted to its parameter's type with the invariant culture, so "0.5"
        // reads as a half in any locale; a word that does not convert throws before the call and
        // is reported.
        object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try
        {
            method.Invoke(component, values);
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the method is logged rather than reported, so the command
            // still counts as done and its frame still runs.
            Debug.LogException(e.InnerException);
        }
    }

    /// <summary>
    /// What a user types into a field or sets on a slider: Type.field[.member...] value.
    /// </summary>
    private static void Set(string path, string value)
    {
        string[] parts = path.Split('.');
        object target = Find(parts[0]);
        for (int i = 1; i < parts.Length - 1; i++)
        {
            // Each middle segment is read as a field, so "set CardWeightPanel.leSlider.value 3"
            // reads the panel's leSlider and then sets that Slider's value to 3.
            target = Field(target, parts[i]).GetValue(target);
        }
        FieldInfo field = Field(target, parts[^1]);
        // Strings are stored as typed, spaces included; other types go through Convert with the
        // invariant culture.
        field.SetValue(target, field.FieldType == typeof(string) ? value : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }

    private static FieldInfo Field(object target, string name)
    {
        // GetField searches the runtime type, so a private field declared on a base class is not
        // found; a missing name throws MissingFieldException naming the type.
        return target.GetType().GetField(name, Members) ?? throw new MissingFieldException(target.GetType().Name, name);
    }

    private static Component Find(string typeName)
    {
        // Matches the short type name; OrderBy puts active objects first (false sorts before true)
        // and, being stable, keeps scene order among the rest.
        return Components<Component>().Where(c => c.GetType().Name == typeName).OrderBy(c => !c.gameObject.activeInHierarchy).FirstOrDefault() ?? throw new InvalidOperationException("no " + typeName + " in this scene");
    }

    private static T[] Components<T>() where T : Component
    {
        // Every component of type T on every scene object, in object order, active or not.
        return PlayerLoop.sceneObjects.SelectMany(o => o.GetComponents<T>()).ToArray();
    }

    /// <summary>
    /// The scene's name, the active panels, every text on screen and the map, a letter a colour.
    /// </summary>
    public static string Show()
    {
        StringBuilder output = new StringBuilder();
        output.AppendLine("scene: " + SceneManager.GetActiveScene().name);
        // Lists only the panels registered through Scenes.Panel, in the order they were built.
        output.AppendLine("panels: " + string.Join(", ", Scenes.Panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        foreach (GameObject gameObject in PlayerLoop.sceneObjects.Where(o => o.activeInHierarchy))
        {
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                // Reads only TextMeshPro texts, legacy UI texts and TMP input fields; null or
                // empty texts are skipped.
                string text = component is TMP_Text t ? t.text : component is Text u ? u.text : component is TMP_InputField f ? f.text : null;
                if (!string.IsNullOrEmpty(text))
                {
                    output.AppendLine("  " + gameObject.name + ": " + text);
                }
            }
        }
        Tilemap tilemap = Components<Tilemap>().FirstOrDefault();
        if (tilemap != null)
        {
            MapController map = Components<MapController>().First();
            var letters = new System.Collections.Generic.List<Color>();
            BoundsInt bounds = tilemap.cellBounds;
            // Rows run from max.y - 1 down to min.y, because cellBounds.max is one past the last
            // cell, so the top row prints first as in Scenes.Map.
            for (int y = bounds.max.y - 1; y >= bounds.min.y; y--)
            {
                for (int x = bounds.min.x; x < bounds.max.x; x++)
                {
                    Color color = tilemap.GetColor(new Vector3Int(x, y, 0));
                    // Letters follow first appearance: the first colour read becomes A, the next
                    // new colour B, and so on.
                    int index = letters.FindIndex(c => c == color);
                    if (index < 0)
                    {
                        index = letters.Count;
                        letters.Add(color);
                    }
                    output.Append((char)('A' + index));
                }
                output.AppendLine();
            }
            for (int i = 0; i < letters.Count; i++)
            {
                // FindLastIndex takes the latest nation with that colour; index 0 is the 'no
                // nation' entry, so nation > 0 leaves it out.
                int nation = map.kingdomColors.FindLastIndex(c => c == letters[i]);
                // Fixed colours are checked before nations, so a nation sharing one of them is
                // shown under the fixed name, and a colour that matches nothing gets an empty
                // meaning.
                string meaning = letters[i] == Color.white ? "grass" : letters[i] == Color.gray ? "ocean" : letters[i] == Scenes.MountainColor ? "mountain" : letters[i] == Color.cyan ? "protected" : nation > 0 ? map.kingdomNames[nation] : "";
                output.AppendLine((char)('A' + i) + " = " + letters[i] + " " + meaning);
            }
        }
        return output.ToString();
    }

    private static float Number(string text)
    {
        // Uses the invariant culture, so scroll amounts take a dot as the decimal separator in any
        // locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
