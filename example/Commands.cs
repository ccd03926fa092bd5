// A player's actions as typed lines: click, slide, down, up, touch, wait and show. Frames run after each
// action; a line that names no active object says so and the run goes on.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>What an EventTrigger's pointer down and up entries do on an on-screen drive button.</summary>
public class Hold : Behaviour
{
	/// <summary>
	/// A down line in Commands.Do invokes Down and an up line invokes Up; Scenes' Drive adds the
	/// manager's press and release handlers to them.
	/// </summary>
	public UnityEvent Down = new UnityEvent();
	public UnityEvent Up = new UnityEvent();
}

public static class Commands
{
	public static void Do(string line)
	{
		// Splitting at most once keeps everything after the action word in one piece, so a path
		// with spaces such as Main Camera stays whole; an empty line gives the action "" and does
		// nothing.
		var words = line.Trim().Split(' ', 2);
		var arg = words.Length > 1 ? words[1] : "";
		// slide and touch take their first and last words from args; with a single word, both are
		// that word.
		var args = arg.Split(' ');
		switch (words[0])
		{
			case "click":
				Find<Button>(arg)?.onClick.Invoke();
				break;
			case "slide":
				var slider = Find<Slider>(args[0]);
				// The number is read with the invariant culture, so 0.5 parses the same in any
				// locale; an unparsable number leaves the slider as it was.
				if (slider != null && float.TryParse(args[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
					slider.value = value;
				break;
			case "down":
			case "up":
				// The button lookup stays quiet so that a key name such as W can be tried next;
				// only when both fail is one message printed.
				var hold = Find<Hold>(arg, false);
				if (hold != null)
					(words[0] == "down" ? hold.Down : hold.Up).Invoke();
				else if (Enum.TryParse(arg, out KeyCode key))
					(words[0] == "down" ? (Action<KeyCode>)Host.Press : Host.Release)(key);
				else
					Host.Out.WriteLine("no active drive button or key " + arg);
				break;
			case "touch":
				var a = Find<Collider>(args[0]);
				var b = Find<Collider>(args[^1]);
				if (a != null && b != null)
				{
					// Each side gets OnTriggerEnter with the other's collider, standing in for a
					// contact in both directions.
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
				break;
			case "wait":
				// A missing or unparsable duration runs no frames, and returning skips the extra
				// 0.1 seconds below.
				Run(float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) ? seconds : 0);
				return;
			case "show":
				if (arg == "")
					Show();
				else if (Find<Transform>(arg) is Transform t)
					Inspect(t.gameObject);
				return;
			case "":
				return;
			default:
				Host.Out.WriteLine("unknown action " + words[0]);
				return;
		}
		// Every acting command, found or not, then runs 0.1 seconds: five frames at Host.Step
		// 0.02, so listeners, Start calls and coroutines react before the next line.
		Run(0.1f);
	}

	/// <summary>Runs frames for that much unscaled time.</summary>
	public static void Run(float seconds)
	{
		// The frame count ignores Time.timeScale: 1.5 seconds is 75 frames, though at timeScale 0
		// they advance no scaled time; zero or negative seconds run none.
		for (int i = (int)Math.Round(seconds / Host.Step); i > 0 && !Host.Quit; i--)
			Host.Frame();
	}

	/// <summary>The first active component T on an object whose path from the root ends with path.</summary>
	public static T Find<T>(string path, bool say = true) where T : Component
	{
		// Prefixing both sides with / matches whole segments: Sound finds
		// Canvas/SettingPanel/Sound but not Canvas/MySound; an inactive object or disabled
		// Behaviour is skipped, so a closed panel's buttons are not found.
		var found = Host.objects
			.Where(o => o.activeInHierarchy && ("/" + Path(o)).EndsWith("/" + path))
			.Select(o => o.GetComponent<T>())
			.FirstOrDefault(c => c != null && (!(c is Behaviour b) || b.enabled));
		if (found == null && say)
			Host.Out.WriteLine($"no active {typeof(T).Name} {path}");
		return found;
	}

	static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

	static void Show()
	{
		Host.Out.WriteLine($"scene {Host.Scene}, timeScale {Time.timeScale}");
		foreach (var o in Host.objects.Where(o => o.transform.parent == null))
			Show(o.transform, "");
	}

	static void Show(Transform t, string indent)
	{
		var o = t.gameObject;
		// An inactive object hides its whole subtree from the listing.
		if (!o.activeSelf)
			return;
		var line = indent + o.name;
		if (o.GetComponent<Text>() is Text text)
			line += $" \"{text.text}\"";
		if (o.GetComponent<Slider>() is Slider slider)
			line += " value " + Format(slider.value);
		if (o.GetComponent<Image>() is Image image)
			line += " fill " + Format(image.fillAmount);
		if (o.GetComponent<AudioSource>() is AudioSource audio)
			line += $" clip {audio.clip}{(audio.isPlaying ? " playing" : "")}, volume {Format(audio.volume)}";
		Host.Out.WriteLine(line);
		foreach (var child in t.children)
			Show(child, indent + "  ");
	}

	static void Inspect(GameObject o)
	{
		Host.Out.WriteLine($"{o.name}: tag {o.tag}, position {o.transform.position}, rotation {o.transform.rotation}");
		foreach (var c in o.components.Skip(1))
			Host.Out.WriteLine("  " + c.GetType().Name + Fields(c));
	}

	static string Fields(object v) =>
		string.Concat(v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => $" {f.Name}={Format(f.GetValue(v))}"));

	/// <summary>
	/// string comes before IEnumerable, or text would print as a list of characters; a float keeps
	/// up to three decimals, so 0.33333 gives 0.333.
	/// </summary>
	static string Format(object v) => v switch
	{
		null => "null",
		string s => s,
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
		float f => f.ToString("0.###", CultureInfo.InvariantCulture),
		_ when v.GetType().IsClass && v.GetType().IsDefined(typeof(SerializableAttribute), false) => "{" + Fields(v) + " }",
		_ => Convert.ToString(v, CultureInfo.InvariantCulture),
	};
}
