// The host's commands: what a player's touches, the physics engine and the level-selection
// screen (which has no script here) would hand to the scripts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
    /// <summary>Runs one command line, then ends the frame so that destroys and scene loads happen.</summary>
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait": Engine.Run(Number(words[1])); break;
                case "click": Click(words[1], words[2]); break;
                case "enter": Contact(words, "OnTriggerEnter"); break;
                case "stay": Contact(words, "OnTriggerStay"); break;
                case "exit": Contact(words, "OnTriggerExit"); break;
                case "hit": Contact(words, "OnCollisionEnter"); break;
                case "move": Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4])); break;
                case "level":
                    GameConstants.levelNo = int.Parse(words[1]);
                    SceneManager.LoadSceneAsync("Gameplay");
                    break;
                case "show": Show(); break;
                default: throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine($"cannot do \"{line}\": {(e.InnerException ?? e).Message}");
        }
        Engine.EndFrame();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>An active object of that name, or the one holding a script of that class.</summary>
    static GameObject Find(string name)
    {
        var type = typeof(GameConstants).Assembly.GetType(name);
        return GameObject.Find(name) ?? (type == null ? null : (Object.FindObjectOfType(type) as Component)?.gameObject)
            ?? throw new ArgumentException("no active object or script named " + name);
    }

    static void Click(string name, string method)
    {
        var script = Find(name).GetComponents<MonoBehaviour>().OrderBy(s => s.GetType().Name != name)
            .FirstOrDefault(s => s.GetType().GetMethod(method, Type.EmptyTypes) != null)
            ?? throw new ArgumentException($"{name} has no public method {method}()");
        script.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, null);
    }

    /// <summary>Reports a contact with a collider tagged and named TAG, which goes at the end of the frame.</summary>
    static void Contact(string[] words, string message)
    {
        var target = Find(words[1]);
        var other = new GameObject(words[2]) { tag = words[2] };
        var collider = other.AddComponent<Collider>();
        target.SendMessage(message, message == "OnCollisionEnter" ? new Collision(other) : collider);
        Object.Destroy(other);
    }

    static void Show()
    {
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var text = o.GetComponent<Text>();
            Console.WriteLine($"{o.name} {o.transform.position}" + (text == null ? "" : $" \"{text.text}\""));
        }
        Console.WriteLine($"fade alpha {iTween.fadeAlpha:0.00}");
        Console.WriteLine("PlayerPrefs " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
    }
}
