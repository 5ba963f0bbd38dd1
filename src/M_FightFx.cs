using UnityEngine;

/// <summary>
/// 特效: one effect from Fx/, placed by the script's fx lines; "run" shows it after Delay (flying to
/// its target if it has one) and removes it DTime later.
/// </summary>
public class M_FightFx : ModelBase {

	public V_FightFx Viewer;

	public string Name = string.Empty;
	public float Delay = 0f;
	public float DTime = 1f;
	public bool Rotation = false;
	public string Animation = string.Empty;

	private bool IsMove = false;
	private Vector3 Target;

	public void init() {
		Viewer = Controler.ViewerGameObj.GetComponent(typeof(V_FightFx)) as V_FightFx;
		Viewer.gameObject.SetActive(false);
	}

	public void set_position(Vector3 _pos) {
		Viewer.transform.localPosition = _pos;
	}

	public void move(Vector3 _to) {
		IsMove = true;
		Target = _to;
	}

	/// <summary>
	/// The rage cut-in: the hero's big portrait and the skill icon.
	/// </summary>
	public void diaobao(string _head, string _icon) {
		Viewer.Head.sprite = SceneConfig.instance().LoadSprite("BigHead/" + _head);
		Viewer.Icon.spriteName = _icon;
	}

	public void run() {
		Invoke("show", Delay);
		Invoke("end", Delay + DTime);
	}

	private void show() {
		Viewer.gameObject.SetActive(true);
		if (Animation != string.Empty) {
			Viewer.Ani.Play(Animation);
		}
		if (IsMove) {
			Vector3 d = Target - Viewer.transform.localPosition;
			if (Rotation) {
				Viewer.transform.localEulerAngles = new Vector3(0f, 0f, (float)(System.Math.Atan2(d.y, d.x) * 180 / System.Math.PI));
			}
			TweenPosition.Begin(Viewer.gameObject, DTime, Target);
		}
	}

	private void end() {
		Controler.Destroy();
	}
}
