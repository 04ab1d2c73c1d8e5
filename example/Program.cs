// The start: does Unity's part for the game. It loads MainMenu, then reads commands from standard
// input, one a line, until its end or until the game quits:
//   NAME METHOD [ARG]  sends METHOD to the active object NAME, as a click or a message does. ARG is
//                      the Collider of the object of that name if it has one, else a number or a text.
//   frames N           runs N frames of 1/60 s.
//   key NAME           holds that key (a KeyCode name) through the next frame.
//   show NAME          prints the object and the public fields of each of its components.
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("MainMenu");
string line;
while (!Engine.HasQuit && (line = System.Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
    int number;
    if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out number))
    {
        for (int i = 0; i < number && !Engine.HasQuit; i++)
        {
            Engine.Frame();
        }
    }
    else if (words.Length == 2 && words[0] == "key")
    {
        KeyCode key;
        if (System.Enum.TryParse(words[1], out key))
        {
            Engine.Hold(key);
        }
        else
        {
            Debug.Log("No key " + words[1]);
        }
    }
    else if (words.Length == 2 && words[0] == "show")
    {
        Show(words[1]);
    }
    else if (words.Length == 2 || words.Length == 3)
    {
        Send(words);
    }
    else if (words.Length > 0)
    {
        Debug.Log("Can't read: " + line);
    }
}

static void Send(string[] words)
{
    GameObject target = GameObject.Find(words[0]);
    if (!target)
    {
        Debug.Log("No active object " + words[0]);
        return;
    }
    object value = null;
    if (words.Length == 3)
    {
        GameObject other = GameObject.Find(words[2]);
        int number;
        if (other && other.GetComponent<Collider>())
        {
            value = other.GetComponent<Collider>();
        }
        else if (int.TryParse(words[2], out number))
        {
            value = number;
        }
        else
        {
            value = words[2];
        }
    }
    target.SendMessage(words[1], value);
}

static void Show(string name)
{
    GameObject shown = Engine.Objects.FirstOrDefault(o => o.name == name);
    if (!shown)
    {
        Debug.Log("No object " + name);
        return;
    }
    Debug.Log(name + (shown.activeInHierarchy ? " active" : " inactive") + " at " + shown.transform.position);
    foreach (Component component in shown.GetComponents<Component>())
    {
        FieldInfo[] fields = component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        Debug.Log("  " + component.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " = " + Text(f.GetValue(component)))));
    }
}

static string Text(object value)
{
    if (value is Object shown)
    {
        return shown.name;
    }
    if (value is IEnumerable items && !(value is string))
    {
        return "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]";
    }
    return value == null ? "null" : value.ToString();
}
