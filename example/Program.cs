/*
 * Registers the scenes, loads the first and gives Application.Run one frame's time. Input is then
 * read until it ends or a Run returns false. Do splits each line and, for every action but wait,
 * key and load, resolves the argument as an object path. It acts on that object, then returns
 * Run's result for the time the action needs: the given seconds for wait, two frames for key, one
 * for load, else zero. Whatever an action throws is printed, and reading goes on.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part of a run: loads the first scene, runs frames and turns each line of standard
/// input into what a player does (see the README). The game's own output is printed as it comes.
/// </summary>
public static class Program
{
	const float frame = 0.02f;

	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(Scenes.first);
		bool running = Application.Run(frame);
		string line;
		while (running && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and comment lines starting with # are skipped without being echoed.
			if (line == "" || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			try
			{
				running = Do(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot " + line + ": " + e.Message);
			}
		}
	}

	/// <summary>One line of input: an action and its argument, as "wait 1" or "click path".</summary>
	public static bool Do(string line)
	{
		// At most two parts, so the argument keeps its inner spaces: "click A/b c" gives "click"
		// and "A/b c".
		string[] words = line.Split(' ', 2);
		return Do(words[0], words.Length > 1 ? words[1] : "");
	}

	public static bool Do(string action, string arg)
	{
		GameObject go = action == "wait" || action == "key" || action == "load" ? null : Scenes.Find(arg) ?? throw new ArgumentException("no object " + arg);
		switch (action)
		{
		case "wait":
			// Invariant culture, so "0.5" parses the same under any system locale.
			return Application.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
		case "click":
			// A Button only gets onClick; anything else gets down, up and click, in that order,
			// from whichever of those handlers it has.
			if (go.GetComponent<Button>())
				go.GetComponent<Button>().onClick.Invoke();
			else
			{
				go.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData());
				go.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
				go.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData());
			}
			break;
		case "hold":
			go.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
			break;
		case "release":
			go.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
			break;
		case "hit":
		case "leave":
			// As in the engine, an inactive object's trigger is not met.
			if (go.activeInHierarchy)
				go.SendMessage(action == "hit" ? "OnTriggerEnter" : "OnTriggerExit", Scenes.Find("Truck").GetComponent<Collider>());
			break;
		case "key":
			if (arg != "escape")
				throw new ArgumentException("no key " + arg);
			Input.PressKey(KeyCode.Escape);
			return Application.Run(2 * frame);
		case "load":
			Application.LoadLevel(arg);
			return Application.Run(frame);
		case "show":
			Show(go);
			break;
		default:
			throw new ArgumentException("no action " + action);
		}
		return Application.Run(0);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeInHierarchy ? " (active)" : " (inactive)"));
		foreach (Component c in go.GetComponents(typeof(Component)))
		{
			// Public fields, then public properties, leaving out indexers and those declared on
			// Component or UnityEngine.Object, such as transform and name.
			var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + " = " + Format(f.GetValue(c)))
				.Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
					.Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
					.Select(p => p.Name + " = " + Format(p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	static string Format(object value)
	{
		if (value is UnityEngine.Object o)
			return o ? o.name : "null";
		// Strings are enumerable too, so they are excluded here; other collections print as "[a,
		// b]" with each item formatted alike.
		if (value is IEnumerable e && !(value is string))
			return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
		if (value == null)
			return "null";
		// A delegate, such as a ButtonAction callback, shows only as "set".
		return value is Delegate ? "set" : value.ToString();
	}
}
