using UnityEngine;

/// <summary>
/// The battle background (on V_Battle.BackGround).
/// </summary>
public class V_FightMap : MonoBehaviour {
	public UITexture Ground;
}
