//!
//功能描述: 网络服务器接口代理类
//时间：2013/09/28
//代码状态：完成
//!
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NetProxy : MonoBehaviour {

	public MainCore _root;				//根引用
	/// <summary>
	/// socket_in fills this buffer and Update drains it.
	/// </summary>
	private List<string> _SocketMsgBox;	//socket数据缓冲

	public AsynchronousSocketClient SockProxy;	//socket客户端
	                              
	/// <summary>
	/// send_to_socket drops data while this is false; on_socket_connect sets it and
	/// on_socket_disconnent clears it.
	/// </summary>
	private bool 	IsSocketConnected = false;	//标识符用于标识连接中


	public virtual void Awake() {
		_SocketMsgBox = new List<string>();
	}
	
	public virtual void Update() {
		//判断是否有数据需要读取
		if (_SocketMsgBox.Count > 0) {
			// Only one message is taken per frame, oldest first, so a burst of n messages takes n
			// frames to reach _root.
			string _Msg = _SocketMsgBox[0];
			_SocketMsgBox.RemoveAt(0);
			int _Msgs;
			// The first two characters give the id length: "05login{...}" yields length 5, id
			// "login" and payload "{...}". A message shorter than that makes Substring throw.
			_Msgs = int.Parse(_Msg.Substring(0, 2));
			string _MsgId = _Msg.Substring(2, _Msgs);
			string _MsgStr = _Msg.Substring(2 + _Msgs, _Msg.Length - 2 - _Msgs);
			_root.socket_in(_MsgId, _MsgStr);
		}
	}
	
	//发送HTTP获取数据协议
	public virtual void http_request(string _URL_LINK)  {
		// Each request shows the loading overlay once, and the coroutine hides it once after the
		// response, which keeps SceneConfig's loading count balanced.
		SceneConfig.instance().show_loading();
		StartCoroutine(_http_request(_URL_LINK));
	}
	
	private IEnumerator _http_request(string _URL_LINK) {
		// Waits for the download to finish, raises http_response with the body text, then hides
		// loading.
		var _Object = new WWW(_URL_LINK);
		yield return _Object;
		//返回结果
		EventCenter.instance().send(this, "http_response", _Object.text);
		SceneConfig.instance().hide_loading();
	}
	
	//加载文件结果，有回调值
	public virtual void file_load(string _FILE_LINK) {
		// The default event name is file_response.
		StartCoroutine(_file_load(_FILE_LINK, "file_response"));
	}
	
	//加载文件结果，有回调值
	public virtual void file_load(string _FILE_LINK, string _CallName) {
		StartCoroutine(_file_load(_FILE_LINK, _CallName));
	}
	
	//加载文件结果，有回调值
	private IEnumerator _file_load(string _FILE_LINK, string _CallName) {
		// Links containing a scheme separator go through WWW; plain paths are read synchronously
		// from disk, so the event fires in the same frame.
		if(_FILE_LINK.Contains("://")) {
		var _Object = new WWW(_FILE_LINK);
		yield return _Object;
		//返回结果
		EventCenter.instance().send(this, _CallName, _Object.text);
		}else {
			EventCenter.instance().send(this, _CallName, System.IO.File.ReadAllText(_FILE_LINK));
		}
	}

	////////////////////////////////////////////////////
	//////@@@游服相关
	//////////////////////////////////////////////////
	public virtual void start_socket_connect() {
		//启动socket客户端连接服务器
		SockProxy.StartSocketConnectServer();
	}

	//socket客户端连接服务器回应后的响应函数
	public virtual void on_socket_connect() {
		// The flag is set first because send_to_socket drops data while it is false; the first
		// message sent carries the prefixed user id.
		IsSocketConnected = true;
		send_to_socket("01C" + (string)_root.Config["UserId"]);
		_root.socket_connected();
	}
	
	//socket客户端连接服务器回应后的响应函数
	public virtual void on_socket_disconnent(int _State) {
		// Later sends are dropped until the socket connects again.
		IsSocketConnected = false;
		_root.socket_disconnect();
	}
	
	//socket客户端连接服务器回应后的响应函数
	public virtual void socket_in(string _Data) {
		// Only queues the data; parsing and delivery happen in Update.
		_SocketMsgBox.Add(_Data);
	}
	
	//发送socket相关数据
	public virtual void send_to_socket( string _Data ) {
		if(!IsSocketConnected) {
			return;
		}
		SockProxy.send( _Data );
	}
	
	public virtual void send_to_socket_php(SimpleJSON.JSONNode _JsonData, bool showloading=true) {
		// Loading appears only when connected, matching send_to_socket, which drops data
		// otherwise.
		if(showloading && IsSocketConnected) {
			SceneConfig.instance().show_loading();
		}
		// area_code_data adds user_id and sessionid to the JSON, then signs and wraps it.
		send_to_socket( _root.NetDataPackInc.area_code_data( _JsonData ) );
	}
}
