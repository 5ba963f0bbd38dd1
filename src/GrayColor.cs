using UnityEngine;

/// <summary>
/// Greys every widget under this object and puts their colours back. As elsewhere in the project,
/// sprites turn blue (the grey-shader colour) and labels grey.
/// </summary>
public class GrayColor : MonoBehaviour
{
	private UIWidget[] widgets;
	private Color[] colors;

	public void ChangeGrey()
	{
		// The colours are saved once, so greying twice still restores the originals.
		if (widgets == null) {
			widgets = GetComponentsInChildren<UIWidget>();
			colors = new Color[widgets.Length];
			for (int i = 0; i < widgets.Length; i++) {
				colors[i] = widgets[i].color;
			}
		}
		for (int i = 0; i < widgets.Length; i++) {
			widgets[i].color = widgets[i] is UISprite ? Color.blue : Color.gray;
		}
	}

	public void ResetColor()
	{
		if (widgets == null) {
			return;
		}
		for (int i = 0; i < widgets.Length; i++) {
			widgets[i].color = colors[i];
		}
	}
}
