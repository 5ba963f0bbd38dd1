// Stand-in for the game's login HTTP server and socket relay: console entry.
// Usage: GameServer [repliesDir] [httpPort] [socketPort]  (env GAME_REPLIES, GAME_HTTP_PORT, GAME_SOCKET_PORT);
// console: push CODE JSON
using System;
using System.IO;
using System.Threading;

namespace GameServer {
	static class Program {
		static string Arg(string[] args, int i, string env, string def) {
			return args.Length > i ? args[i] : Environment.GetEnvironmentVariable(env) ?? def;
		}

		static void Main(string[] args) {
			string dir = Path.Combine("stubs", "GameServer", "replies");
			foreach (string d in new[] { "replies", Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "replies") })
				if (!Directory.Exists(dir) && Directory.Exists(d)) dir = d;
			dir = Path.GetFullPath(Arg(args, 0, "GAME_REPLIES", dir));
			int http = int.Parse(Arg(args, 1, "GAME_HTTP_PORT", "8711")), sock = int.Parse(Arg(args, 2, "GAME_SOCKET_PORT", "8712"));
			StandInServer server = new StandInServer(dir, http, sock);
			server.Start();
			Console.WriteLine("GameServer: HTTP 127.0.0.1:" + http + ", socket 127.0.0.1:" + sock + ", replies " + dir);
			// "push CODE JSON" sends a server push to the connected clients. Stops on Ctrl+C; from a terminal also
			// when stdin is closed (Ctrl+D).
			for (string line; (line = Console.ReadLine()) != null; ) {
				string[] p = line.Trim().Split(new[] { ' ' }, 3);
				if (p.Length == 3 && p[0] == "push") server.Push(p[1], p[2]);
				else if (line.Trim().Length > 0) Console.WriteLine("commands: push CODE JSON");
			}
			if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
			server.Stop();
		}
	}
}
