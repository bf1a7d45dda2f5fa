/*
 * The typed commands of the start, as the player would give them: click, tap, wait and show.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Commands
{
    public const string Usage = "commands: click NAME | tap | wait SECONDS | show [NAME] | quit";

    /// <summary>Clicks the active, interactable button of that name, then runs two frames.</summary>
    public static string Click(string name)
    {
        GameObject target = GameObject.Find(name);
        if (!target) return "no active object named " + name;
        Button button = target.GetComponent<Button>();
        if (button == null) return name + " is not a button";
        if (!button.interactable) return name + " is locked";
        button.onClick();
        Host.Step();
        Host.Step();
        return "clicked " + name;
    }

    /// <summary>One touch for one frame.</summary>
    public static void Tap()
    {
        Input.touchCount = 1;
        Host.Step();
    }

    /// <summary>The active objects (or those of one name), then the sounds played since the last show.</summary>
    public static string Show(string name)
    {
        var text = new StringBuilder($"scene {SceneManager.GetActiveScene().name}, time {Time.time:0.00} s, timeScale {Time.timeScale}\n");
        foreach (GameObject shown in Host.Objects.Where(o => o.activeInHierarchy && (name == null || o.name == name)))
        {
            text.Append(shown.name + " " + shown.transform.position);
            Text label = shown.GetComponent<Text>();
            if (label != null) text.Append($" text \"{label.text}\"");
            Sprite sprite = shown.GetComponent<Image>()?.sprite ?? shown.GetComponent<SpriteRenderer>()?.sprite;
            if (sprite != null) text.Append(" sprite " + sprite.name);
            if (shown.GetComponent<Button>() is Button button && !button.interactable) text.Append(" locked");
            AudioSource source = shown.GetComponent<AudioSource>();
            if (source != null) text.Append($" volume {source.volume}" + (source.isPlaying ? " playing" : ""));
            text.AppendLine();
        }
        text.Append("sounds: " + (AudioSource.played.Count == 0 ? "none" : string.Join(", ", AudioSource.played)));
        AudioSource.played.Clear();
        return text.ToString();
    }
}
