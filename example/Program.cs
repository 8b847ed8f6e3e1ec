/*
 * Drives a loaded scene from text commands on standard input, one a line. Main checks the single
 * argument against Scenes.names, hooks Scenes.Build to scene loading, loads the scene, then hands
 * each line to Run until input ends. Run feeds pointer input and frame steps to PlayerLoop, calls
 * script methods by reflection, swaps scenes or prints an object's state, finding objects by name
 * in PlayerLoop.allObjects.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part: loads a scene, runs the player loop at a fixed frame rate and plays the
/// user's input from standard input, one command a line.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1 || !Scenes.names.Contains(args[0]))
        {
            Console.WriteLine("usage: example SCENE, where SCENE is one of: " + string.Join(", ", Scenes.names));
            return 1;
        }
        // Subscribed before the first LoadScene so that scene is built too, and left subscribed so
        // each later load command builds its scene as well.
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene(args[0]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A failing command, such as one missing an argument or with a number that does not
            // parse, prints its exception type and message, and reading goes on.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
        return 0;
    }

    public static void Run(string line)
    {
        // Runs of spaces give no empty words, so a blank line yields none, FirstOrDefault returns
        // null and nothing happens.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "press":
                PlayerLoop.Press(ScreenPoint(words));
                PlayerLoop.RunFrame();
                break;
            case "move":
                PlayerLoop.Move(ScreenPoint(words));
                PlayerLoop.RunFrame();
                break;
            case "release":
                PlayerLoop.Release();
                PlayerLoop.RunFrame();
                break;
            case "wait":
                // Seconds times frameRate, rounded to even on ties: with a frameRate of 60, wait
                // 0.5 runs 30 frames; a zero or negative result runs none.
                for (int frame = (int)Math.Round(Number(words[1]) * PlayerLoop.frameRate); frame > 0; frame--)
                    PlayerLoop.RunFrame();
                break;
            case "click":
                Click(words[1], words[2]);
                break;
            case "load":
                SceneManager.LoadScene(words[1], LoadSceneMode.Single);
                break;
            case "show":
                Show(words[1]);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static Vector3 ScreenPoint(string[] words)
    {
        // Commands give world x and y on the z 0 plane, and the main camera turns them into the
        // screen point the input calls take.
        return Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), 0f));
    }

    static GameObject Find(string name)
    {
        // OrderBy is stable and false sorts before true, so an active object wins over inactive
        // ones of the same name, with ties going to allObjects order; null if no name matches.
        return PlayerLoop.allObjects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
    }

    static void Click(string objectName, string methodName)
    {
        GameObject target = Find(objectName);
        // Components are tried in GetComponents order and the first public parameterless instance
        // method of that name is invoked; DoNotWrapExceptions lets its exception reach Main's
        // handler as itself.
        foreach (MonoBehaviour script in target == null ? new MonoBehaviour[0] : target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
        Console.WriteLine("no button calls " + objectName + " " + methodName);
    }

    static void Show(string name)
    {
        GameObject target = Find(name);
        if (target == null)
        {
            Console.WriteLine(name + ": gone");
            return;
        }
        Transform transform = target.transform;
        Console.WriteLine(name + ": " + (target.activeInHierarchy ? "active" : "inactive") + ", position " + transform.position + ", scale " + transform.localScale);
        for (int i = 0; i < transform.childCount; i++)
            Console.WriteLine("  child " + transform.GetChild(i).name + ": " + (transform.GetChild(i).gameObject.activeSelf ? "active" : "inactive"));
        Animator animator = target.GetComponent<Animator>();
        if (animator != null)
            Console.WriteLine("  animator: " + (animator.enabled ? "on" : "off") + ", state " + (animator.state ?? "none"));
        SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
        tk2dSprite tk2d = target.GetComponent<tk2dSprite>();
        if (sprite != null || tk2d != null)
            Console.WriteLine("  alpha: " + (sprite != null ? sprite.color.a : tk2d.color.a).ToString("F2", CultureInfo.InvariantCulture));
    }
}
