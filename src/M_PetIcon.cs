using UnityEngine;
using SimpleJSON;

/// <summary>
/// One pet of the handbook (a sg_pet row); a tap shows it in PetMain's detail panel.
/// </summary>
public class M_PetIcon : ModelBase
{
	public V_PetIcon Viewer;
	public C_PetIcon Controler;

	private JSONNode petInfo;

	public void init()
	{
		Viewer.PetBtn.onClick.Add(new EventDelegate(this, "on_PetBtn_click", new EventData(this, null)));
	}

	public void Destroy()
	{
	}

	public void setInfo(JSONNode _petInfo)
	{
		petInfo = _petInfo;
		Viewer.PetName.text = _petInfo["name"];
		Viewer.PetPic.spriteName = _petInfo["icon2"];
		Viewer.PetBg.color = HeroUtil.bgColor(_petInfo["stars"].AsInt);
	}

	public void on_PetBtn_click(EventData e)
	{
		GameObject.Find("PetMain").GetComponent<M_PetMain>().setPetDetailInfoView(petInfo);
	}
}
