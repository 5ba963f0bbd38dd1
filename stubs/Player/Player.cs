// Stand-in for the engine's player and the device's screen and touch: it makes the start object carrying
// MainCore, runs the frame loop, prints the text screen and takes typed input (click, drag, type, wait, screen, quit).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Player
{
	const float FrameSeconds = 1f / 30f;

	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		new GameObject("MainCore").AddComponent(typeof(MainCore));
		var input = new BlockingCollection<string>();
		var reader = new Thread(() => { string l; while ((l = Console.ReadLine()) != null) input.Add(l); input.CompleteAdding(); });
		reader.IsBackground = true;
		reader.Start();
		Run(2f);
		Print();
		while (!EngineHost.QuitRequested)
		{
			string line;
			if (!input.TryTake(out line, (int)(FrameSeconds * 1000)))
			{
				if (input.IsCompleted) break;
				EngineHost.Frame();
				continue;
			}
			if (!Command(line.Trim())) break;
		}
	}

	// Runs one typed command; false ends the program.
	public static bool Command(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1] : "";
		switch (parts[0])
		{
			case "": return true;
			case "quit": return false;
			case "screen": break;
			case "wait":
				Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "click":
				GameObject target = Resolve(arg);
				if (target == null) Console.WriteLine("no such object: " + arg);
				else if (!EngineHost.Click(target)) Console.WriteLine("not clickable now: " + arg);
				Run(0.5f);
				break;
			case "drag":
				string[] ends = (arg + " ").Split(' ');
				GameObject item = Resolve(ends[0]), surface = Resolve(ends[1]);
				if (item == null || surface == null) Console.WriteLine("no such object: " + (item == null ? ends[0] : ends[1]));
				else if (!EngineHost.Drag(item, surface)) Console.WriteLine("not draggable now: " + ends[0]);
				Run(0.5f);
				break;
			case "type":
				int cut = arg.IndexOf(' ');
				GameObject field = Resolve(cut < 0 ? arg : arg.Substring(0, cut));
				if (!Type(field, cut < 0 ? "" : arg.Substring(cut + 1))) Console.WriteLine("no input: " + arg);
				Run(0.2f);
				break;
			default:
				Console.WriteLine("commands: click PATH | drag PATH TARGET | type PATH TEXT | wait SECONDS | screen | quit");
				return true;
		}
		Print();
		return true;
	}

	// Typing goes into an input box, or into the label that stands for one, or chooses it in a drop-down list.
	public static bool Type(GameObject field, string text)
	{
		UIInput box = field == null ? null : EngineHost.Peek<UIInput>(field);
		UILabel label = field == null ? null : EngineHost.Peek<UILabel>(field);
		UIPopupList list = field == null ? null : EngineHost.Peek<UIPopupList>(field);
		if (list != null) list.value = text;
		else if (box != null) box.value = text;
		else if (label != null) label.text = text;
		return box != null || label != null || list != null;
	}

	// Runs the frames of the given number of seconds, in real time.
	static void Run(float seconds)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (DateTime.UtcNow < end && !EngineHost.QuitRequested)
		{
			EngineHost.Frame();
			Thread.Sleep((int)(FrameSeconds * 1000));
		}
	}

	static Transform UIRoot()
	{
		return SceneConfig.instance().NGUIRoot;
	}

	// A path is "A/B/C" under the UI root; "Name[2]" picks the third active child of that name.
	public static GameObject Resolve(string path)
	{
		Transform t = UIRoot();
		foreach (string step in path.Split('/'))
		{
			if (t == null) return null;
			string name = step;
			int index = 0;
			int open = step.LastIndexOf('[');
			if (open > 0 && step.EndsWith("]"))
			{
				name = step.Substring(0, open);
				index = int.Parse(step.Substring(open + 1, step.Length - open - 2));
			}
			Transform found = null;
			for (int i = 0; i < t.childCount && found == null; i++)
			{
				Transform c = t.GetChild(i);
				if (c.name == name && c.gameObject.activeSelf && index-- == 0) found = c;
			}
			t = found;
		}
		return t == null ? null : t.gameObject;
	}

	static void Print()
	{
		Console.Write("----- screen -----\n" + Screen());
	}

	// The active objects under the UI root that show something (a label, an input, a view's *Red badge); "*" marks the clickable ones.
	public static string Screen()
	{
		var sb = new StringBuilder();
		Transform root = UIRoot();
		if (root != null) Walk(root, "", sb);
		return sb.ToString();
	}

	static void Walk(Transform t, string path, StringBuilder sb)
	{
		var seen = new Dictionary<string, int>();
		for (int i = 0; i < t.childCount; i++)
		{
			Transform c = t.GetChild(i);
			if (!c.gameObject.activeSelf) continue;
			int n;
			seen.TryGetValue(c.name, out n);
			seen[c.name] = n + 1;
			string p = (path.Length > 0 ? path + "/" : "") + c.name + (n > 0 ? "[" + n + "]" : "");
			string shown = Shows(c.gameObject);
			if (shown != null) sb.Append(p).Append(shown).Append('\n');
			Walk(c, p, sb);
		}
	}

	static string Shows(GameObject go)
	{
		string text = null;
		UILabel label = EngineHost.Peek<UILabel>(go);
		UIInput input = EngineHost.Peek<UIInput>(go);
		if (input != null) text = "[input] " + input.value;
		else if (label != null && !string.IsNullOrEmpty(label.text)) text = label.text;
		bool click = Clickable(go);
		if (text == null && !click && go.name.EndsWith("Red")) return " (red dot)";
		if (text == null && !click) return null;
		return (click ? " *" : "") + (text != null ? ": " + text.Replace("\n", "\\n") : "");
	}

	static bool Clickable(GameObject go)
	{
		BoxCollider box = EngineHost.Peek<BoxCollider>(go);
		if (box != null && !box.enabled) return false;
		MVCEventTrigger trigger = EngineHost.Peek<MVCEventTrigger>(go);
		if (trigger != null && trigger.onClick.Count > 0) return true;
		UIButton button = EngineHost.Peek<UIButton>(go);
		if (button != null && button.onClick.Count > 0 && button.isEnabled) return true;
		UIImageButton image = EngineHost.Peek<UIImageButton>(go);
		if (image != null && image.onClick.Count > 0) return true;
		return EngineHost.Peek<UIToggle>(go) != null;
	}
}
