/*
 * Ranking row: Awake finds the child labels named name and score, and setInfo shows a one-based
 * rank, so rankNum 0 prints as 1 before the name.
 */
using UnityEngine;
public class LimitHeroItem : MonoBehaviour {

    public UILabel name;
    public UILabel score;

	void Awake () {
        name = transform.Find("name").GetComponent<UILabel>();
        score = transform.Find("score").GetComponent<UILabel>();
	}

	void Start () {
	
	}

    public void setInfo(int rankNum, string name, string score) {
        this.name.text = (rankNum + 1) + "." + name;
        this.score.text = score;
    }
}
