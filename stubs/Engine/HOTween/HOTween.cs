// Stands in for HOTween (Holoville): tweens a Transform's localPosition over game time, then calls OnComplete.
using System.Collections;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutQuad }

	public class TweenParms
	{
		internal Vector3 to;
		internal EaseType ease;
		internal float delay;
		internal TweenDelegate.TweenCallback complete;

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			// In this stub only "localPosition" is tweened; any other property name is logged and
			// ignored, unlike HOTween, which tweens the named property.
			if (p_propName == "localPosition") to = (Vector3)p_endVal;
			else Debug.Log("HOTween: property " + p_propName + " is not tweened here");
			return this;
		}
		public TweenParms Ease(EaseType p_easeType) { ease = p_easeType; return this; }
		public TweenParms Delay(float p_delay) { delay = p_delay; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function) { complete = p_function; return this; }
	}

	public static class HOTween
	{
		class Runner : MonoBehaviour { }
		static Runner runner;

		public static void To(Transform p_target, float p_duration, TweenParms p_parms)
		{
			if (runner == null) runner = (Runner)new GameObject("HOTween").AddComponent(typeof(Runner));
			runner.StartCoroutine(Run(p_target, p_duration, p_parms));
		}

		static IEnumerator Run(Transform t, float duration, TweenParms p)
		{
			float start = Time.time + p.delay;
			while (Time.time < start) yield return null;
			if (t == null) yield break;
			Vector3 from = t.localPosition;
			while (t != null)
			{
				float k = duration > 0 ? Mathf.Clamp01((Time.time - start) / duration) : 1;
				t.localPosition = Vector3.Lerp(from, p.to, p.ease == EaseType.EaseOutQuad ? k * (2 - k) : k);
				if (k >= 1)
				{
					if (p.complete != null) p.complete();
					yield break;
				}
				yield return null;
			}
		}
	}
}
