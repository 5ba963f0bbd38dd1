/*
 * Fills one guild message row from a JSON node: the sender's name, level and gender icon from
 * userinfo, the time formatted from createtime, the text, and a rank badge.
 */
using UnityEngine;
using SimpleJSON;

public class GuildMessageItem : MonoBehaviour
{
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Name;
	public UILabel Level;
	public UILabel Time;
	public UILabel Prof;
	public UILabel Content;
	public GameObject[] Rank;

	public void initData(SimpleJSON.JSONNode data)
	{
		Icon.spriteName = string.Empty;
		SimpleJSON.JSONNode userinfo = data["userinfo"];
		Name.text = userinfo["nickname"];
		Level.text = userinfo["level"];
		Time.text = DateTimeUtil.time_to_string_e8(data["createtime"].AsDouble);
		Icon.spriteName = HeroUtil.getUserIconSpriteName(userinfo["gender"].AsInt);
		Content.text = data["content"];
		int rankId = data["rank"].AsInt;
		// When rank is 0 to 2 exactly one of the three badges shows, and any other value hides all
		// three.
		for(int i=0; i<3; i++)
		{
			if(i == rankId)
			{
				Rank[i].SetActive(true);
			}
			else
			{
				Rank[i].SetActive(false);
			}
		}
	}

	public void Destroy()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
