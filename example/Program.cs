// The host's part: starts the game at its first scene, turns each typed line into keys or a button
// press, and prints the screen after it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// Scenes.Run divides by the 0.02-second frame and rounds, so 0.04 gives two frames: the one that
// acts and the one that starts any scene that act loads.
const float Moment = 0.04f; // a click's frame, and the first frame of the scene it loads

bool quit = false;
// Application.Quit raises this, and the loop then stops before it reads another line.
Application.quitting += () => quit = true;
Scenes.Start("startScene");
Scenes.Run(Moment);
Print();

string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so repeated spaces split cleanly, and a blank line gives no words
    // and falls to the help text.
    string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "choose":
                OnScreen<TMP_Dropdown>().value = int.Parse(words[1]);
                Scenes.Run(Moment);
                break;
            case "type":
                // The words are rejoined with single spaces, so runs of spaces collapse; "type"
                // alone sets an empty text.
                OnScreen<TMP_InputField>().text = string.Join(" ", words.Skip(1));
                Scenes.Run(Moment);
                break;
            case "click":
                Click(words[1]);
                Scenes.Run(Moment);
                break;
            case "hold":
                // The axis is held only for the run: "hold -1 0.5" runs 25 frames at -1, then sets
                // it back to 0.
                Input.SetAxis("Horizontal", Number(words[1]));
                Scenes.Run(Number(words[2]));
                Input.SetAxis("Horizontal", 0f);
                break;
            case "wait":
                Scenes.Run(Number(words[1]));
                break;
            default:
                Console.WriteLine("Commands: choose N, type TEXT, click Class.Method, hold X SECONDS, wait SECONDS");
                // continue skips Print, so an unknown command shows only the help.
                continue;
        }
    }
    catch (Exception e)
    {
        // A missing word, a bad number or an exception from a button method ends up here, and the
        // screen is still printed.
        Console.WriteLine("! " + e.Message);
    }
    Print();
}

// The invariant culture makes "0.5" parse the same under any system locale.
static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

static T OnScreen<T>() where T : Object =>
    Object.FindObjectOfType<T>() ?? throw new InvalidOperationException($"There is no {typeof(T).Name} on screen.");

// Presses the button that calls this public method of the component on screen.
static void Click(string button)
{
    string[] parts = button.Split('.');
    // This matches the short type name and takes the first match; with no dot, parts[0] and
    // parts[^1] are the same word. GetMethod finds only public methods without parameters.
    MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == parts[0])
        ?? throw new InvalidOperationException($"There is no {parts[0]} on screen.");
    MethodInfo method = target.GetType().GetMethod(parts[^1], Type.EmptyTypes)
        ?? throw new InvalidOperationException($"{parts[0]} has no button {parts[^1]}.");
    // DoNotWrapExceptions lets the method's own exception and message reach the catch in the loop.
    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
}

static void Print()
{
    Console.WriteLine($"[{SceneManager.GetActiveScene().name}]");
    foreach (TMP_Text text in Object.FindObjectsOfType<TMP_Text>())
        Console.WriteLine($"  {text.gameObject.name}: {text.text}");
    foreach (UnityEngine.UI.Text text in Object.FindObjectsOfType<UnityEngine.UI.Text>())
        Console.WriteLine($"  {text.gameObject.name}: {text.text}");
    PlayerScript player = Object.FindObjectOfType<PlayerScript>();
    if (player != null)
        Console.WriteLine($"  Player at ({player.transform.position.x:0.##}, {player.transform.position.y:0.##})");
}
