using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// TCP client of the socket relay (host and port from Config): UTF-8, one frame per line. A
/// background thread reads; Update hands connect, frames and disconnect to NetProxy on the main thread.
/// </summary>
public class AsynchronousSocketClient : MonoBehaviour {
	public NetProxy Proxy;

	private TcpClient client;
	/// <summary>
	/// Frames start with two digits, so "+" (connected) and "-" (lost) cannot be frames.
	/// </summary>
	private List<string> inbox = new List<string>();
	private string host;
	private int port;

	public void StartSocketConnectServer() {
		close();
		host = Proxy._root.Config["SocketHost"];
		if(string.IsNullOrEmpty(host))
			host = "127.0.0.1";
		port = Proxy._root.Config["SocketPort"].AsInt;
		TcpClient c = new TcpClient();
		lock(inbox) {
			client = c;
		}
		Thread t = new Thread(receive);
		t.IsBackground = true;
		t.Start(c);
	}

	public void send(string _Data) {
		try {
			byte[] b = Encoding.UTF8.GetBytes(_Data + "\n");
			client.GetStream().Write(b, 0, b.Length);
		} catch(Exception e) {
			Debug.Log("socket send: " + e.Message);
		}
	}

	private void receive(object _Client) {
		TcpClient c = (TcpClient)_Client;
		try {
			c.Connect(host, port);
			push(c, "+");
			StreamReader reader = new StreamReader(c.GetStream(), new UTF8Encoding(false));
			string line;
			while((line = reader.ReadLine()) != null) {
				if(line.Length > 0)
					push(c, line);
			}
		} catch(Exception) {
		}
		push(c, "-");
	}

	// Only the current connection reports; a replaced one is silent.
	private void push(TcpClient c, string msg) {
		lock(inbox) {
			if(c == client)
				inbox.Add(msg);
		}
	}

	private void close() {
		TcpClient c;
		lock(inbox) {
			c = client;
			client = null;
		}
		if(c != null)
			c.Close();
	}

	void Update() {
		string[] msgs;
		lock(inbox) {
			msgs = inbox.ToArray();
			inbox.Clear();
		}
		foreach(string m in msgs) {
			if(m == "+")
				Proxy.on_socket_connect();
			else if(m == "-")
				Proxy.on_socket_disconnent(0);
			else
				Proxy.socket_in(m);
		}
	}

	void OnDestroy() {
		close();
	}
}
