using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example host: it does the engine's part. It loads "splash", then reads standard input a
/// line at a time and after each line prints what changed on screen.
/// </summary>
public static class Program
{
    static GameObject first;
    static Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();

    public static void Main()
    {
        Scenes.Register();
        Engine.Load("splash");
        Show();
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null; Show())
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
        }
    }

    /// <summary>
    /// "wait SECONDS" runs frames for that much game time; "OBJECT METHOD [ARG]" sends a click or
    /// a contact to the named active object. ARG is an int, or for OnTrigger* and OnCollision*
    /// the name of the other object, passed as its Collider or as a Collision.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait")
        {
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        GameObject target = GameObject.Find(words[0]);
        if (!target || words.Length < 2)
        {
            Console.Error.WriteLine("no active object " + words[0] + " to send a method to");
            return;
        }
        object arg = null;
        if (words.Length > 2)
        {
            GameObject other = GameObject.Find(words[2]);
            if (words[1].StartsWith("OnTrigger"))
            {
                arg = other?.GetComponent<Collider>();
            }
            else if (words[1].StartsWith("OnCollision"))
            {
                arg = new Collision { gameObject = other };
            }
            else
            {
                arg = int.Parse(words[2]);
            }
        }
        target.SendMessage(words[1], arg);
    }

    /// <summary>
    /// Prints the scene's name when a scene was loaded (its objects are new then), and each active
    /// object that is new or changed since the last time, and each one that is gone.
    /// </summary>
    static void Show()
    {
        if (Engine.objects.FirstOrDefault() != first)
        {
            first = Engine.objects.FirstOrDefault();
            shown.Clear();
            Console.WriteLine("scene " + Engine.scene);
        }
        Dictionary<GameObject, string> now = Engine.objects.Where(o => o.activeSelf).ToDictionary(o => o, Describe);
        foreach (var entry in now.Where(e => !shown.TryGetValue(e.Key, out string was) || was != e.Value))
        {
            Console.WriteLine("  " + entry.Key.name + entry.Value);
        }
        foreach (GameObject gone in shown.Keys.Except(now.Keys))
        {
            Console.WriteLine("  " + gone.name + ": gone");
        }
        shown = now;
    }

    static string Describe(GameObject o)
    {
        List<string> parts = new List<string>();
        Text text = o.GetComponent<Text>();
        Image image = o.GetComponent<Image>();
        Button button = o.GetComponent<Button>();
        Canvas canvas = o.GetComponent<Canvas>();
        AudioSource audio = o.GetComponent<AudioSource>();
        Animator animator = o.GetComponent<Animator>();
        System.Numerics.Quaternion rotation = o.transform.rotation;
        Vector3 p = o.transform.position;
        if (text != null)
        {
            parts.Add("\"" + text.text + "\"");
        }
        if (image != null)
        {
            parts.Add(image.enabled ? FormattableString.Invariant($"fill {image.fillAmount:0.###}") : "image off");
        }
        if (button != null)
        {
            parts.Add(button.interactable ? "clickable" : "not clickable");
        }
        if (canvas != null)
        {
            parts.Add(canvas.enabled ? "canvas" : "canvas off");
        }
        if (audio != null && audio.volume == 0)
        {
            parts.Add("muted");
        }
        if (audio != null && audio.isPlaying)
        {
            parts.Add("playing");
        }
        if (animator != null)
        {
            parts.AddRange(new[] { "is_walk", "is_wave", "is_death" }.Where(animator.GetBool));
        }
        if (p.magnitude > 0)
        {
            parts.Add(FormattableString.Invariant($"at ({p.x:0.##}, {p.y:0.##}, {p.z:0.##})"));
        }
        if (!rotation.IsIdentity)
        {
            parts.Add(FormattableString.Invariant($"turned {2 * Math.Acos(Math.Min(1, Math.Abs(rotation.W))) * 180 / Math.PI:0}°"));
        }
        return parts.Count == 0 ? "" : ": " + string.Join(", ", parts);
    }
}
