using UnityEngine;

/// <summary>
/// Soul-absorb effect of hero strengthening; unless it loops it removes itself after a moment.
/// </summary>
public class StrengthAnimation : MonoBehaviour
{
	public void init(bool loop)
	{
		if (!loop) {
			Invoke("Hide", 1f);
		}
	}

	private void Hide()
	{
		Destroy(gameObject);
	}
}
