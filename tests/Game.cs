/*
 * Before any test runs, points the prefs file at a fresh temporary file and the relay at a
 * loopback port that was free a moment earlier, and registers the example's scenes. Tests then
 * load a scene, which runs one 0.05-second frame, advance more such frames until a time or a
 * condition is reached, look up active objects and capture console output.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes that the example builds, with frames in game time.
/// </summary>
static class Game
{
	[ModuleInitializer]
	internal static void Init ()
	{
		Environment.SetEnvironmentVariable ("UNITY_PREFS", Path.GetTempFileName ());
		// Binding to port 0 lets the system pick a free port, and stopping the listener releases
		// that port for the relay.
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		Environment.SetEnvironmentVariable ("PLAYGAMES_PORT", ((IPEndPoint)free.LocalEndpoint).Port.ToString ());
		free.Stop ();
		Scenes.Register ();
	}

	public static void Load (string scene)
	{
		Time.timeScale = 1f;
		Engine.Load (scene);
		Run (0.05f);
	}

	public static void Run (float seconds, Func<bool> until = null)
	{
		for (float t = 0f; t < seconds && until?.Invoke () != true; t += 0.05f)
			Engine.Frame (0.05f);
	}

	public static T Get<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static string Text (string name)
	{
		return Get<UnityEngine.UI.Text> (name).text;
	}

	public static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	// What the action prints on standard output and standard error.
	public static string Output (Action action)
	{
		StringWriter output = new StringWriter ();
		TextWriter stdout = Console.Out, stderr = Console.Error;
		Console.SetOut (output);
		Console.SetError (output);
		try {
			action ();
		} finally {
			Console.SetOut (stdout);
			Console.SetError (stderr);
		}
		return output.ToString ();
	}
}
