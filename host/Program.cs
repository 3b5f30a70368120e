/*
 * Drives the game from a text script instead of a player. Main registers the scenes built by
 * Scenes, loads scene 0 and runs one frame. It then reads standard input a line at a time, echoes
 * each non-blank line and hands it to Run. Run finds UI objects through Find and At, where a path
 * is a root's name followed by child indexes, and prints hierarchies with Show. Most commands run
 * at least one frame so their effects show before the next line is read. The loop ends at end of
 * input or once Engine.HasQuit is set, and if input runs out first Main issues the quit itself.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Does Unity's part for the game: builds the scenes, loads scene 0, then plays frames and the
    /// player's input, read as one command a line from standard input.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Every frame advances by this fixed step; wait converts seconds into a count of these
        /// steps.
        /// </summary>
        const float frame = 1f / 60f;

        static void Main()
        {
            Scenes.Register();
            Engine.LoadScene(0);
            // One frame for LaunchManager's choice of scene.
            Engine.Frame(frame);

            string line;
            // HasQuit is tested before reading, so no line is consumed after the game has quit.
            while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            {
                // After trimming, a line of only spaces is skipped without an echo.
                line = line.Trim();
                if (line.Length > 0)
                {
                    // The "> " echo lets the output show each command next to what it printed.
                    Console.WriteLine("> " + line);
                    Run(line);
                }
            }

            // Input ended without a quit, so a quit is requested here and one more frame runs, the
            // same steps the quit command takes.
            if (!Engine.HasQuit)
            {
                Application.Quit();
                Engine.Frame(frame);
            }
        }

        static void Run(string line)
        {
            // A limit of three keeps everything after the path together, so "type Canvas/1 two
            // words" types "two words". Removing empty entries folds repeated spaces between the
            // first words, and words[0] always exists because the line is not blank.
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            // Path is null when only the command word is given.
            string path = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "show":
                    if (path == null)
                    {
                        // With no path every root is printed with its index in the root list; with
                        // a path the target's own line carries no index.
                        IList<GameObject> roots = Engine.Roots;
                        for (int i = 0; i < roots.Count; i++)
                        {
                            Show(roots[i].transform, 0, i);
                        }
                    }
                    else
                    {
                        Transform target = Find(path);
                        if (target != null)
                        {
                            Show(target, 0, -1);
                        }
                    }
                    break;
                case "click":
                    // A frame runs whether the button was missing, refused or clicked.
                    Button button = At<Button>(path);
                    if (button == null)
                    {
                        Console.WriteLine("no button at " + path);
                    }
                    else if (!Engine.Click(button))
                    {
                        Console.WriteLine("the button is hidden or locked: " + path);
                    }
                    Engine.Frame(frame);
                    break;
                case "type":
                    InputField field = At<InputField>(path);
                    if (field == null)
                    {
                        Console.WriteLine("no input field at " + path);
                        break;
                    }
                    // The field is cleared, then filled one character at a time. A missing third
                    // word leaves it empty.
                    field.text = "";
                    foreach (char c in words.Length > 2 ? words[2] : "")
                    {
                        field.text += c;
                    }
                    Engine.Frame(frame);
                    break;
                case "key":
                    // Escape is the only key accepted; a bare "key" prints "unknown key: " with
                    // nothing after it.
                    if (path != "escape")
                    {
                        Console.WriteLine("unknown key: " + path);
                        break;
                    }
                    Engine.PressKey(KeyCode.Escape);
                    Engine.Frame(frame);
                    break;
                case "wait":
                    double seconds;
                    // The invariant culture makes "1.5" parse the same on every system.
                    if (path == null || !double.TryParse(path, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                    {
                        Console.WriteLine("wait takes seconds");
                        break;
                    }
                    // Seconds are rounded to frames at 60 per second: "wait 1.5" gives 90 frames,
                    // "wait 0.005" rounds to 0 and runs none, and a negative value runs none. The
                    // loop stops early if the game quits.
                    for (long i = (long)Math.Round(seconds * 60); i > 0 && !Engine.HasQuit; i--)
                    {
                        Engine.Frame(frame);
                    }
                    break;
                case "pause":
                    // Pause and resume run no frame.
                    Engine.Pause(true);
                    break;
                case "resume":
                    Engine.Pause(false);
                    break;
                case "quit":
                    Application.Quit();
                    Engine.Frame(frame);
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }

        /// <summary>
        /// A root object's name, then child indexes: Canvas/4/1/0/3.
        /// </summary>
        static Transform Find(string path)
        {
            string[] parts = path.Split('/');
            Transform tr = null;
            // Only the first root with the matching name is used; later roots with the same name
            // are never reached.
            foreach (GameObject root in Engine.Roots)
            {
                if (root.name == parts[0] && tr == null)
                {
                    tr = root.transform;
                }
            }
            for (int i = 1; i < parts.Length && tr != null; i++)
            {
                int index;
                // A part that is not a number or is out of range ends the walk with null. For
                // example, Canvas/4/9 fails when child 4 has only three children.
                tr = int.TryParse(parts[i], out index) && index >= 0 && index < tr.childCount ? tr.GetChild(index) : null;
            }
            if (tr == null)
            {
                // Because At calls Find, a bad path prints this line and then the caller's own
                // message.
                Console.WriteLine("no object at " + path);
            }
            return tr;
        }

        /// <summary>
        /// The component T of the object at path, or null.
        /// </summary>
        static T At<T>(string path) where T : Component
        {
            // A null path skips Find entirely, so nothing is printed here.
            Transform tr = path == null ? null : Find(path);
            return tr == null ? null : tr.GetComponent<T>();
        }

        /// <summary>
        /// Prints the active objects under tr, one a line, indented: child index, name, then what
        /// its components show.
        /// </summary>
        static void Show(Transform tr, int depth, int index)
        {
            GameObject go = tr.gameObject;
            // An inactive object hides its whole subtree. Its siblings keep their real child
            // indexes, so printed indexes can skip numbers and still work as Find paths.
            if (!go.activeSelf)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(' ', depth * 2);
            sb.Append(index < 0 ? "" : index + " ").Append(go.name);
            Image image = go.GetComponent<Image>();
            if (image != null)
            {
                sb.Append(" image:").Append(image.sprite == null ? "-" : image.sprite.name).Append(" color:").Append(Color(image.color));
            }
            Text text = go.GetComponent<Text>();
            if (text != null)
            {
                // Newlines are escaped so each object stays on a single output line.
                sb.Append(" text:\"").Append((text.text ?? "").Replace("\n", "\\n")).Append("\" textcolor:").Append(Color(text.color));
                if (text.font != null)
                {
                    sb.Append(" font:").Append(text.font.name);
                }
                if (text.fontStyle != FontStyle.Normal)
                {
                    sb.Append(" style:").Append(text.fontStyle);
                }
            }
            InputField field = go.GetComponent<InputField>();
            if (field != null)
            {
                sb.Append(" input:\"").Append(field.text).Append('"');
            }
            Outline outline = go.GetComponent<Outline>();
            if (outline != null)
            {
                sb.Append(" outline:").Append(Color(outline.effectColor));
            }
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                sb.Append(button.interactable ? " button" : " button:locked");
            }
            Console.WriteLine(sb.ToString());

            for (int i = 0; i < tr.childCount; i++)
            {
                Show(tr.GetChild(i), depth + 1, i);
            }
        }

        /// <summary>
        /// Color converts implicitly to Color32, so each channel prints as 0 to 255; opaque white
        /// prints 255,255,255,255.
        /// </summary>
        static string Color(Color32 c)
        {
            return c.r + "," + c.g + "," + c.b + "," + c.a;
        }
    }
}
