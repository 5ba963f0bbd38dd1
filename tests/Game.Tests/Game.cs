using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the program as the Player does (the start object with MainCore), against the GameServer
/// stand-in on free loopback ports, and steps its frames.
/// </summary>
public sealed class Game : IDisposable
{
	public static readonly string Repo = FindRepo();
	public readonly StandInServer Server;
	public MainCore Root;

	public Game(bool start = true)
	{
		int http, socket;
		// A port found free can be taken again before the server binds it: then try other ones.
		for (int tries = 0; ; tries++)
		{
			http = FreePort();
			socket = FreePort();
			Server = new StandInServer(Path.Combine(Repo, "stubs", "GameServer", "replies"), http, socket);
			try { Server.Start(); break; }
			catch (Exception) when (tries < 5) { Server.Stop(); }
		}
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		foreach (string f in Directory.GetFiles(Path.Combine(Repo, "StreamingAssets")))
		{
			string text = File.ReadAllText(f);
			// The setting that points the program at this machine's stand-in.
			text = text.Replace("127.0.0.1:8711", "127.0.0.1:" + http).Replace("\"SocketPort\": 8712", "\"SocketPort\": " + socket);
			File.WriteAllText(Path.Combine(dir, Path.GetFileName(f)), text);
		}
		Environment.SetEnvironmentVariable("GAME_STREAMING_ASSETS", dir);
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA", Path.Combine(dir, "persistent"));
		EngineHost.Reset();
		EngineHost.FixedDelta = 0.05f;
		if (start) Root = new GameObject("MainCore").AddComponent(typeof(MainCore)) as MainCore;
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Server.Stop();
	}

	static string FindRepo()
	{
		string d = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(d, "Game.csproj"))) d = Path.GetDirectoryName(d);
		return d;
	}

	static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>Runs frames until the condition holds; fails after the given real seconds.</summary>
	public void Until(Func<bool> done, string what, double seconds = 10)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end) throw new Xunit.Sdk.XunitException("timed out waiting for " + what + "\n" + Screen);
			EngineHost.Frame();
			Thread.Sleep(1);
		}
	}

	/// <summary>Waits until every request that shows the loading overlay has its reply.</summary>
	public void Settle()
	{
		Until(() => Player.Resolve("Loading(Clone)") == null, "the replies");
		Frames(2);
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n; i++) EngineHost.Frame();
	}

	public string Screen { get { return Player.Screen(); } }

	/// <summary>Waits until the screen shows a line matching the pattern, and returns the match.</summary>
	public string See(string pattern, double seconds = 10)
	{
		Match m = null;
		Until(() => (m = Regex.Match(Screen, pattern, RegexOptions.Multiline)).Success, "/" + pattern + "/", seconds);
		return m.Value;
	}

	public void Click(string path)
	{
		See("^" + Regex.Escape(path) + " \\*");
		Assert.True(EngineHost.Click(Player.Resolve(path)), "click " + path);
		Frames(2);
	}

	public void Type(string path, string text)
	{
		See("^" + Regex.Escape(path) + "\\b");
		Frames(5);
		Assert.True(Player.Type(Player.Resolve(path), text), "type " + path);
	}

	/// <summary>Logs in with a name and password and enters the last server (it has a role): Home.</summary>
	public Game Home()
	{
		Type("V_SelfLogin/LoginObj/LoginName", "zhaoyun");
		Type("V_SelfLogin/LoginObj/LoginPassword", "123456");
		Click("V_SelfLogin/LoginObj/LoginBtn");
		Click("V_Login/EnterBtn");
		See("^V_MainScene/GeneralsBtn \\*");
		return this;
	}

	/// <summary>Waits until a system tip shows the text (a pattern).</summary>
	public void Tip(string text)
	{
		See("^SystemTips\\(Clone\\)(\\[\\d+\\])?/Tips: " + text);
	}

	/// <summary>Waits for the request (it travels on the socket) and checks it went once.</summary>
	public void Got(string pattern)
	{
		Until(() => Sent(pattern) > 0, "request /" + pattern + "/");
		Assert.Equal(1, Sent(pattern));
	}

	/// <summary>The stand-in's reply file for a socket code.</summary>
	public static string Reply(string code)
	{
		return File.ReadAllText(Path.Combine(Repo, "stubs", "GameServer", "replies", code + ".json"));
	}

	/// <summary>The requests the server got whose line matches the pattern.</summary>
	public int Sent(string pattern)
	{
		int n = 0;
		foreach (string r in Server.Requests) if (Regex.IsMatch(r, pattern)) n++;
		return n;
	}
}
