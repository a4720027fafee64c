using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Scripts.Soloplay;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It loads "Mainmenu", runs frames in real time and, between them,
/// takes typed lines: OBJECT METHOD [NUMBER], key KEYCODE, show, quit.
/// </summary>
public static class Program
{
	static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string> ();
	static volatile bool ended;

	public static void Main ()
	{
		Scenes.Register ();
		Engine.Load (MainMenu.mainmenu);
		new Thread (() => {
			for (string line; (line = Console.ReadLine ()) != null;)
				lines.Enqueue (line);
			ended = true;
		}) { IsBackground = true }.Start ();
		Stopwatch clock = Stopwatch.StartNew ();
		for (double last = 0;;) {
			double now = clock.Elapsed.TotalSeconds;
			Engine.Frame ((float)(now - last));
			last = now;
			// A line waits until the scene has run a frame, so that its scripts have started.
			if (Engine.sceneFrames > 0 && lines.TryDequeue (out string line)) {
				if (!Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries)))
					return;
			} else if (ended && lines.IsEmpty)
				return;
			Thread.Sleep (15);
		}
	}

	static bool Run (string[] words)
	{
		if (words.Length == 0)
			return true;
		if (words [0] == "quit")
			return false;
		if (words [0] == "show")
			Show ();
		else if (words [0] == "key" && words.Length > 1 && Enum.TryParse (words [1], out KeyCode key))
			Engine.keys.Add (key);
		else
			Call (words);
		return true;
	}

	// Calls the public method on a component of the active object, as a button's OnClick would.
	static void Call (string[] words)
	{
		GameObject o = GameObject.Find (words [0]);
		MethodInfo method = null;
		Component target = o?.components.FirstOrDefault (c => (method = c.GetType ().GetMethod (words.ElementAtOrDefault (1) ?? "")) != null);
		if (target == null) {
			Console.WriteLine ("no such object or method: " + string.Join (" ", words));
			return;
		}
		try {
			method.Invoke (target, words.Skip (2).Select (w => (object)int.Parse (w)).ToArray ());
		} catch (Exception e) {
			Console.WriteLine (e.InnerException ?? e);
		}
	}

	// Prints each active object with its enabled text and its image's sprite.
	static void Show ()
	{
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			Text text = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			Sprite sprite = image?.sprite ?? o.GetComponent<SpriteRenderer> ()?.sprite;
			if (text?.enabled == true || image != null || sprite != null)
				Console.WriteLine (o.name + (text?.enabled == true ? " \"" + text.text + "\"" : "") + (sprite != null ? " [" + sprite.name + "]" : ""));
		}
		Console.WriteLine ();
	}
}
