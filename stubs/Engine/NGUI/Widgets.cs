// Stand-in for NGUI's widgets and panels (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIRoot, UIAtlas) and static helpers.
using UnityEngine;

public class UIRect : MonoBehaviour {
	public class AnchorPoint {
		public float relative, absolute;
		public void Set (float relative, float absolute) { this.relative = relative; this.absolute = absolute; }
	}
	public AnchorPoint bottomAnchor = new AnchorPoint();
	float mAlpha = 1f;
	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIWidget : UIRect {
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public override float alpha { get { return color.a; } set { color.a = value; } }
	public void SetDimensions (int w, int h) { width = w; height = h; }
	public virtual void MakePixelPerfect () { }
}

public class UILabel : UIWidget {
	public enum Effect { None, Shadow, Outline }
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public Color effectColor = Color.black;
	public Effect effectStyle;
	public int fontSize = 16;
	public NGUIText.Alignment alignment;
	/// <summary>
	/// The width assumes one fontSize per character, so "abc" at size 16 gives (48, 16). NGUI
	/// measures the text as its font prints it.
	/// </summary>
	public Vector2 printedSize { get { return new Vector2(mText.Length * fontSize, fontSize); } }
}

public class UISprite : UIWidget {
	public UIAtlas atlas;
	public string spriteName;
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UIPanel : UIRect {
	public int depth;
	public Vector2 clipOffset;
	// No clipping region is set, so its size is zero.
	public Vector4 finalClipRegion { get { return new Vector4(clipOffset.x, clipOffset.y, 0f, 0f); } }
	public void Refresh () { }
}

public class UIRoot : MonoBehaviour {
	public int activeHeight = 640;
}

public class UIAtlas : MonoBehaviour { }

public static class NGUIText {
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public static class NGUITools {
	// Kept in the PlayerPref "Sound", as in NGUI.
	public static float soundVolume {
		get { return PlayerPrefs.GetFloat("Sound", 1f); }
		set { PlayerPrefs.SetFloat("Sound", value); }
	}
}

public static class RealTime {
	public static float time { get { return Time.realtimeSinceStartup; } }
}

public static class NGUIMath {
	// Bounds of the active widgets (centred on their objects) under content, relative to relativeTo's position.
	public static Bounds CalculateRelativeWidgetBounds (Transform relativeTo, Transform content) {
		UIWidget[] ws = content.GetComponentsInChildren<UIWidget>();
		if (ws.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
		Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0f), max = new Vector3(float.MinValue, float.MinValue, 0f);
		foreach (UIWidget w in ws) {
			Vector3 p = w.transform.position - relativeTo.position;
			// Width and height are taken unscaled and unrotated. NGUI bounds each widget by its
			// corners transformed into relativeTo's space.
			min.x = System.Math.Min(min.x, p.x - w.width * 0.5f); max.x = System.Math.Max(max.x, p.x + w.width * 0.5f);
			min.y = System.Math.Min(min.y, p.y - w.height * 0.5f); max.y = System.Math.Max(max.y, p.y + w.height * 0.5f);
		}
		return new Bounds((min + max) * 0.5f, max - min);
	}

	internal static float SqrDistance (Vector3 a, Vector3 b) {
		Vector3 d = a - b;
		return d.x * d.x + d.y * d.y + d.z * d.z;
	}
}
