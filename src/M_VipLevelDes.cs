/*
 * Model for one VIP level row: setInfo writes the record's intro text and reveals the level marker
 * at the given index.
 */
using SimpleJSON;
using UnityEngine;

public class M_VipLevelDes:ModelBase
{
	public V_VipLevelDes Viewer;
	public C_VipLevelDes Controler;

	public M_VipLevelDes ()
	{
	}

	public void init ()
	{
	}

	public void Destroy ()
	{
	}

	public void setInfo (JSONNode info, int i)
	{
		Viewer.LevelDes.text = info ["intro"];
		Viewer.VipLevels [i].active = true;
	}
}
