using UnityEngine;

/// <summary>
/// 场景: the battle background and the places of the cards. Own sites stand below the enemy's; sites
/// 0-2 are the front row and 3-5 the back row, column = site % 3.
/// </summary>
public class M_FightMap {

	public V_FightMap Viewer;
	public Transform TopPointPostion;
	public M_Battle _parent;

	public int Num = 1; //地图段数
	public float DTime = 0.8f;

	private Vector3 OwnPoint = new Vector3(0f, -300f, 0f);

	public void init() {
		Viewer.Ground.transform.localPosition = Vector3.zero;
	}

	public void add(string _img) {
		Viewer.Ground.mainTexture = SceneConfig.instance().LoadTexture("Map/" + _img);
	}

	public void run() {
		Viewer.gameObject.SetActive(true);
	}

	/// <summary>
	/// Scrolls the background on to the part of the current round.
	/// </summary>
	public void tween() {
		TweenPosition tp = TweenPosition.Begin(Viewer.Ground.gameObject, DTime, new Vector3(0f, -640f * _parent.NowRound / Num, 0f));
		EventDelegate.Set(tp.onFinished, _parent.finish_map_tween);
	}

	public Vector3 get_enemy_location_point() {
		return TopPointPostion.position;
	}

	public Vector3 get_location_point(string _type, int _site) {
		int row = _site / 3;
		if (_type == "own") {
			return OwnPoint + new Vector3((_site % 3 - 1) * 160f, -row * 180f, 0f);
		}
		return _parent.Viewer.LocationUp.localPosition + new Vector3((_site % 3 - 1) * 160f, row * 180f, 0f);
	}

	/// <summary>
	/// Where an attacker of _type stands to strike the other side's column _site.
	/// </summary>
	public Vector3 get_front_point(string _type, int _site) {
		if (_type == "own") {
			return get_location_point("enemy", _site % 3) + new Vector3(0f, -150f, 0f);
		}
		return get_location_point("own", _site % 3) + new Vector3(0f, 150f, 0f);
	}
}
