// Stand-in for the game's login HTTP server and socket relay: answers from reply files, prints every request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer {
	public class StandInServer {
		const string Missing = "{\"code\":1,\"content\":\"\"}";
		static readonly JsonSerializerOptions Compact = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static readonly Encoding Utf8 = new UTF8Encoding(false);
		readonly string _dir;
		readonly HttpListener _http = new HttpListener();
		readonly TcpListener _tcp;
		readonly List<string> _requests = new List<string>();
		readonly Dictionary<string, string> _replies = new Dictionary<string, string>();
		readonly List<StreamWriter> _clients = new List<StreamWriter>();

		public StandInServer(string repliesDir, int httpPort, int socketPort) {
			_dir = repliesDir;
			_http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
			_tcp = new TcpListener(IPAddress.Loopback, socketPort);
		}

		// Every request so far, as printed: "HTTP <route> <json>" or "SOCKET <code> <json>".
		public List<string> Requests { get { lock (_requests) return new List<string>(_requests); } }

		// Overrides the reply files for a socket code ("13-1", its per-field files too) or an HTTP route ("account/login").
		public void SetReply(string key, string json) { lock (_replies) _replies[key.Trim('/')] = json; }

		public void Start() {
			_http.Start();
			_tcp.Start();
			new Thread(HttpLoop) { IsBackground = true }.Start();
			new Thread(AcceptLoop) { IsBackground = true }.Start();
		}

		public void Stop() {
			_http.Close();
			_tcp.Stop();
			lock (_clients) foreach (StreamWriter w in _clients.ToArray()) lock (w) w.Dispose();
		}

		// Sends the server push frame S<code> to every connected client.
		public void Push(string code, string json) {
			string body = OneLine(json);
			int n = 0;
			lock (_clients) foreach (StreamWriter w in _clients) {
				try { Send(w, "S" + code, body); n++; } catch (Exception) { }
			}
			Log("PUSH " + code + " " + body + " (to " + n + " clients)", false);
		}

		void Log(string line, bool request) {
			Console.WriteLine(line);
			if (request) lock (_requests) _requests.Add(line);
		}

		string Reply(string key, string file) {
			string r;
			lock (_replies) if (_replies.TryGetValue(key, out r)) return r;
			return File.Exists(file) ? File.ReadAllText(file) : Missing;
		}

		// A socket request: <code>.<field>=<value>.json where one matches a field of its data
		// (a claim, an exchange...), else <code>.json; SetReply(code) goes before both.
		string Reply(string code, JsonNode data) {
			bool set;
			lock (_replies) set = _replies.ContainsKey(code);
			if (!set && data is JsonObject)
				foreach (KeyValuePair<string, JsonNode> f in (JsonObject)data) {
					string file = Path.Combine(_dir, code + "." + f.Key + "=" + f.Value + ".json");
					if (f.Value is JsonValue && File.Exists(file)) return File.ReadAllText(file);
				}
			return Reply(code, Path.Combine(_dir, code + ".json"));
		}

		static string OneLine(string json) {
			try { return JsonNode.Parse(json).ToJsonString(Compact); } catch (Exception) { return json.Replace("\r", "").Replace("\n", ""); }
		}

		// The JSON inside "...?code=<escaped json+md5>", without the 32-char signature.
		static string Data(string url) {
			int i = url.IndexOf("?code=");
			if (i < 0) return "";
			string s = WebUtility.UrlDecode(url.Substring(i + 6));
			return s.Length >= 32 ? s.Substring(0, s.Length - 32) : s;
		}

		static void Send(StreamWriter w, string id, string body) {
			lock (w) w.WriteLine(id.Length.ToString("00") + id + body);
		}

		void HttpLoop() {
			while (true) {
				HttpListenerContext ctx;
				try { ctx = _http.GetContext(); } catch (Exception) { return; }
				try {
					string url = ctx.Request.RawUrl;
					int q = url.IndexOf('?');
					string route = (q < 0 ? url : url.Substring(0, q)).Trim('/');
					Log("HTTP " + route + " " + Data(url), true);
					byte[] b = Utf8.GetBytes(Reply(route, Path.Combine(_dir, "http", route.Replace('/', '_') + ".json")));
					ctx.Response.ContentType = "application/json; charset=utf-8";
					ctx.Response.ContentLength64 = b.Length;
					ctx.Response.OutputStream.Write(b, 0, b.Length);
					ctx.Response.Close();
				} catch (Exception e) { Console.WriteLine("HTTP error " + e.Message); }
			}
		}

		void AcceptLoop() {
			while (true) {
				TcpClient c;
				try { c = _tcp.AcceptTcpClient(); } catch (Exception) { return; }
				new Thread(Serve) { IsBackground = true }.Start(c);
			}
		}

		void Serve(object o) {
			NetworkStream ns = ((TcpClient)o).GetStream();
			StreamReader reader = new StreamReader(ns, Utf8);
			StreamWriter w = new StreamWriter(ns, Utf8) { AutoFlush = true, NewLine = "\n" };
			lock (_clients) _clients.Add(w);
			try {
				string line;
				while ((line = reader.ReadLine()) != null) {
					if (line.Length < 2) continue;
					int n = int.Parse(line.Substring(0, 2));
					string id = line.Substring(2, n), body = line.Substring(2 + n);
					if (id == "C") Log("SOCKET hello " + body, false);
					else if (id == "P") {
						string json = Data(body), code = "";
						JsonNode data = null;
						try { JsonNode req = JsonNode.Parse(json); code = req["code"].ToString(); data = req["data"]; } catch (Exception) { }
						Log("SOCKET " + code + " " + json, true);
						Send(w, "P" + code, OneLine(Reply(code, data)));
					}
				}
			} catch (Exception e) { if (!(e is IOException || e is ObjectDisposedException)) Console.WriteLine("SOCKET error " + e.Message); }
			lock (_clients) _clients.Remove(w);
			((TcpClient)o).Close();
		}
	}
}
