using UnityEngine;

/// <summary>
/// Card-combine effect of hero strengthening: the first cards of Cards merge, then it removes itself.
/// </summary>
public class StrengthCombineAnimation : MonoBehaviour
{
	public GameObject[] Cards;

	public void init(int cards)
	{
		for (int i = 0; i < Cards.Length; i++) {
			Cards[i].SetActive(i < cards);
		}
		Invoke("Hide", 1f);
	}

	private void Hide()
	{
		Destroy(gameObject);
	}
}
