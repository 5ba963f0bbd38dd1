using UnityEngine;

/// <summary>
/// Shows who hit the boss and for how much while the pop-up's animation plays, then removes it.
/// </summary>
public class M_BossDrop : ModelBase
{
	public V_BossDrop Viewer;
	public C_BossDrop Controler;

	public void init(string damage, string name)
	{
		Viewer.PlayerName.text = name;
		Viewer.BossDamage.text = "-" + damage;
		Invoke("remove", 1f);
	}

	private void remove()
	{
		Controler.Destroy();
	}
}
