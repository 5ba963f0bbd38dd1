// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenRotation, TweenTransform, TweenAlpha).
using System.Collections.Generic;
using UnityEngine;

// Plays once forward over duration (after delay) in Update, then disables itself and fires onFinished.
public class UITweener : MonoBehaviour {
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor;
	float mStartTime = -1f;

	public static T Begin<T> (GameObject go, float duration) where T : UITweener {
		T t = go.GetComponent<T>();
		if (t == null) t = (T)go.AddComponent(typeof(T));
		t.duration = duration;
		t.mFactor = 0f;
		t.mStartTime = -1f;
		t.enabled = true;
		return t;
	}

	void Update () {
		if (mStartTime < 0f) mStartTime = Time.time + delay;
		if (Time.time < mStartTime) return;
		// Time.deltaTime and Time.time drive the tween, so Time.timeScale slows or stops it.
		// NGUI's tweens ignore the time scale by default and run on real time.
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
		Sample(mFactor);
		if (mFactor >= 1f) {
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	void Sample (float factor) { OnUpdate(animationCurve != null ? animationCurve.Evaluate(factor) : factor); }
	protected virtual void OnUpdate (float v) { }

	public void Play () { PlayForward(); }
	public void PlayForward () { enabled = true; }

	public void ResetToBeginning () {
		mStartTime = -1f;
		mFactor = 0f;
		Sample(0f);
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate (float v) { transform.localPosition = from + (to - from) * v; }
	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos) {
		TweenPosition t = Begin<TweenPosition>(go, duration);
		t.from = go.transform.localPosition;
		t.to = pos;
		return t;
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void OnUpdate (float v) { transform.localScale = from + (to - from) * v; }
	public static TweenScale Begin (GameObject go, float duration, Vector3 scale) {
		TweenScale t = Begin<TweenScale>(go, duration);
		t.from = go.transform.localScale;
		t.to = scale;
		return t;
	}
}

// Tweens the Euler angles in degrees.
public class TweenRotation : UITweener {
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate (float v) { transform.localEulerAngles = from + (to - from) * v; }
	public static TweenRotation Begin (GameObject go, float duration, Quaternion q) {
		TweenRotation t = Begin<TweenRotation>(go, duration);
		t.from = go.transform.localEulerAngles;
		double r = 180 / System.Math.PI;
		// Asin keeps x in -90..90 and Atan2 keeps y and z in -180..180. A quaternion turned 270
		// degrees about y, (0, 0.7071, 0, -0.7071), therefore gives y = atan2(-1, 0) = -90,
		// whereas Unity's eulerAngles, which NGUI's Begin takes, gives values in 0..360.
		t.to = new Vector3((float)(System.Math.Asin(System.Math.Max(-1, System.Math.Min(1, 2 * (q.w * q.x - q.y * q.z)))) * r),
			(float)(System.Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y)) * r),
			(float)(System.Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z)) * r));
		return t;
	}
}

public class TweenTransform : UITweener {
	public Transform from;
	public Transform to;
	protected override void OnUpdate (float v) {
		if (from == null || to == null) return;
		transform.position = from.position + (to.position - from.position) * v;
		transform.localScale = from.localScale + (to.localScale - from.localScale) * v;
	}
}

// Sets the alpha of the widget or panel on its object.
public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;
	protected override void OnUpdate (float v) {
		UIRect r = GetComponent<UIRect>();
		if (r != null) r.alpha = from + (to - from) * v;
	}
}
