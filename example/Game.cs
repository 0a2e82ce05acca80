// The example: does the engine's part that scenes and the editor would do. It holds the build list
// (Scenes.cs), loads build index 0, runs frames and takes typed commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    /// <summary>
    /// Unscaled seconds per frame. Engine.Frame multiplies this by Time.timeScale, so while
    /// timeScale is 0 frames still run, but scaled time, Invoke delays and WaitForSeconds stand
    /// still.
    /// </summary>
    const float Step = 0.02f;

    public static void Main()
    {
        Start("SplashScreen");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Do(line);
        }
        // If input ends without a quit, Quit still runs, so PlayerPrefs are written to their file
        // as on quitting.
        if (!Engine.quit) Application.Quit();
        // Prints any repeat count that Debug.Log is still holding back.
        Debug.Flush();
    }

    public static void Start(string scene)
    {
        // The scene is looked up by name, and its position in BuildList becomes the build index;
        // for example, "SplashScreen" is index 0.
        Engine.Start(BuildList, Array.FindIndex(BuildList, s => s.name == scene));
    }

    /// <summary>
    /// Runs one typed command; click, key and trigger each take one frame.
    /// </summary>
    public static void Do(string line)
    {
        // Runs of spaces give no empty words, and a blank line does nothing.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        if (word[0] == "click" && (word.Length == 3 || word.Length == 4))
        {
            // The optional fourth word becomes the method's single argument.
            Click(word[1], word[2], word.Length == 4 ? word[3] : null);
        }
        else if (word[0] == "key" && word.Length == 2 && Enum.TryParse(word[1], out KeyCode key))
        {
            // Frame clears key at its end, so GetKeyDown and GetKeyUp both see the key during this
            // one frame only.
            Engine.key = key;
            Engine.Frame(Step);
        }
        else if (word[0] == "wait" && word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // The frame count is seconds / Step, rounded: "wait 0.1" runs 5 frames and "wait 1.1"
            // runs 55. Zero or a negative value runs none, and a quit stops the loop early.
            for (int i = 0; i < Math.Round(seconds / Step) && !Engine.quit; i++)
            {
                Engine.Frame(Step);
            }
        }
        else if (word[0] == "trigger" && word.Length == 3)
        {
            Trigger(word[1], word[2]);
        }
        else if (word[0] == "show" && word.Length == 1)
        {
            Show();
        }
        else if (word[0] == "quit" && word.Length == 1)
        {
            Application.Quit();
        }
        else
        {
            Console.WriteLine("unknown command: " + line + " (click OBJECT METHOD [ARG], key KEY, wait SECONDS, trigger OBJECT OTHER, show, quit)");
        }
        // Flushing after every command prints any collapsed repeat count before the next command's
        // output. It also makes a line that repeats across two commands show again.
        Debug.Flush();
    }

    static GameObject Find(string name)
    {
        // An inactive object, or a child of an inactive one, is not found, so a hidden panel can't
        // be clicked. With duplicate names, the first object created wins.
        GameObject found = Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        if (found == null) Console.WriteLine("no active object " + name);
        return found;
    }

    /// <summary>
    /// What a UI button's On Click does: calls a public method of a script on the object.
    /// </summary>
    static void Click(string name, string method, string arg)
    {
        GameObject target = Find(name);
        if (target == null) return;
        foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour>())
        {
            // DeclaredOnly means only public methods written on the script's own class count, not
            // inherited ones such as Invoke.
            MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            ParameterInfo[] parameters = info?.GetParameters();
            // The first script in component order that has the method with at most one parameter
            // is used, and later scripts are not tried.
            if (info == null || parameters.Length > 1) continue;
            object[] args = null;
            if (parameters.Length == 1)
            {
                try
                {
                    // The text argument is converted to the parameter's type, for example "5" to
                    // the int 5. An argument that can't be converted ends in the catch, and
                    // nothing is called.
                    args = new[] { Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
                }
                catch (Exception)
                {
                    Console.WriteLine(m.GetType().Name + "." + method + " takes a " + parameters[0].ParameterType.Name);
                    return;
                }
            }
            // The call runs inside one frame, after newly enabled scripts get Start and before
            // Update, which is where a real button press falls.
            Engine.Frame(Step, () => Engine.Call(m, info, args));
            return;
        }
        Console.WriteLine("no script on " + name + " has a public method " + method);
    }

    /// <summary>
    /// What the physics engine does on contact: OnTriggerEnter on each object's scripts.
    /// </summary>
    static void Trigger(string name, string other)
    {
        GameObject a = Find(name), b = Find(other);
        if (a == null || b == null) return;
        Engine.Frame(Step, () =>
        {
            // This runs in both directions: each object's scripts get OnTriggerEnter with the
            // other object's Collider, or null if that object has none.
            foreach ((GameObject self, GameObject touched) in new[] { (a, b), (b, a) })
            {
                // The scripts are copied to a list first, so a script that adds a component while
                // handling the message doesn't change the collection being looped over.
                foreach (MonoBehaviour m in self.components.OfType<MonoBehaviour>().ToList())
                {
                    Engine.Send(m, "OnTriggerEnter", touched.GetComponent<Collider>());
                }
            }
        });
    }

    static void Show()
    {
        // Application.loadedLevel is the build index, used here to look up the scene's name in
        // BuildList.
        Console.WriteLine("scene " + BuildList[Application.loadedLevel].name + " (" + Application.loadedLevel + ")");
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            Slider slider = o.GetComponent<Slider>();
            Button button = o.GetComponent<Button>();
            // Only active objects are listed, each with any Text, Slider value and Button
            // interactable state it carries.
            Console.WriteLine("  " + o.name + (text == null ? "" : " \"" + text.text + "\"") + (slider == null ? "" : " slider " + slider.value)
                + (button == null ? "" : " interactable " + button.interactable));
        }
        Console.WriteLine("Time.timeScale " + Time.timeScale + ", AudioListener.pause " + AudioListener.pause);
        // The values are held in a SortedDictionary, so keys print in order.
        Console.WriteLine("PlayerPrefs " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }
}
