using UnityEngine;
using System.Collections;
using SimpleJSON;

/// <summary>
/// A login step. Its main-server requests answer in response(route, reply), and only while the
/// step is still the current one.
/// </summary>
public class StateBase {
	public MainCore _root;

	public virtual void run() {
	}

	/// <summary>
	/// Commands from the login screens through MainCore.send.
	/// </summary>
	public virtual void send(string cmd, string arg) {
	}

	public virtual void response(string route, JSONNode reply) {
	}

	/// <summary>
	/// GET MainServerURL + route + "?code=" + payload.
	/// </summary>
	protected void http(string route, string payload) {
		_root.StartCoroutine(request(route, (string)_root.Config["MainServerURL"] + route + "?code=" + payload));
	}

	private IEnumerator request(string route, string url) {
		WWW www = new WWW(url);
		yield return www;
		if(_root.SM.Current == this) {
			// An unreachable server counts as code -1.
			response(route, JSONNode.Parse(string.IsNullOrEmpty(www.error) ? www.text : "{\"code\":-1}"));
		}
	}

	/// <summary>
	/// The error panel, whose button starts the login again.
	/// </summary>
	protected void fail(int code) {
		_root.showTipsPanel(M_CommonTipsPanel.PanelType.LoginError, _root.getLanguageByCode(code));
	}
}
