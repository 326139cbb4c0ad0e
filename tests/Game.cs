using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene for the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the game through the host, as a player starts it, with the prefs a test sets.</summary>
static class Game
{
	static readonly string folder = Path.Combine(Path.GetTempPath(), "dice-merge-tests");
	static readonly string prefs = Path.Combine(folder, "PlayerPrefs.txt");

	/// <summary>The folder that the content server replacement serves, a copy of its content/.</summary>
	public static readonly string Content = Path.Combine(folder, "content");
	static StringWriter output;

	/// <summary>What the game printed since the last call (sounds, opened addresses, ads, logs).</summary>
	public static string Said()
	{
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	[ModuleInitializer]
	internal static void Init()
	{
		Directory.CreateDirectory(Content);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "content")))
			File.Copy(file, Path.Combine(Content, Path.GetFileName(file)), true);
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		// HttpClient reads http_proxy once, before the first request.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ContentServer.Start(0, Content));
	}

	/// <summary>The launch date PlayerManager would have stored that many days ago.</summary>
	public static string DaysAgo(int days) { return DateTime.UtcNow.AddDays(-days).ToString(); }

	/// <summary>A launch after the earlier launches that the given prefs stand for.</summary>
	public static string Launch(Action setPrefs = null)
	{
		Host.Quit();
		File.Delete(prefs);
		setPrefs?.Invoke();
		PlayerPrefs.Save();
		return Relaunch(false);
	}

	/// <summary>Starts the game again with the prefs as they stand; quits the running one first.</summary>
	public static string Relaunch(bool quit = true)
	{
		if (quit)
			Host.Quit();
		output = new StringWriter();
		Console.SetOut(output);
		return Host.Start();
	}
}
