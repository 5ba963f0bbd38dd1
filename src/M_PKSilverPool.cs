/*
 * Shows the championship prize pool and the current champion. init binds the close button,
 * subscribes to 34-1 and sends that request. The response fills in copper amounts, reward
 * percentages and champion details, and Destroy unsubscribes and releases the loaded portrait
 * textures.
 */
using UnityEngine;
using SimpleJSON;

public class M_PKSilverPool:ModelBase {
	public V_PKSilverPool Viewer;
	public C_PKSilverPool Controler;

	public void init() {
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));//返回按钮
		
		EventCenter.instance().asyn_add(this, "Php_34_1");
		
		RequestPKInfo();
	}
	//34-1查询竞技场信息
	public void RequestPKInfo() {
		JSONNode pms = new JSONClass();
		pms["code"] = "34-1";
		pms["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(pms, true);
	}
	
	public void on_CloseBtn_click(EventData e) {
		_root.MVCManagerInc.del_control("C_PKSilverPool");
	}
	
	public void Destroy() {
		EventCenter.instance().remove(this, "Php_34_1");
		SceneConfig.instance().ReleaseTexture();
	}
	
	//34-1
	public void Php_34_1(EventData e) {
		JSONNode currentInfo = (e.Data as JSONNode)["content"]["championshipinfo"];
		int totalCopper = currentInfo["totalcopper"].AsInt;
		Viewer.TotalCopper.text = totalCopper.ToString();
		
		// Reward fields divided by 100 give whole percentages. A joinreward of 3000 gives 30, and
		// a totalcopper of 50000 then gives 50000 * 30 / 100 = 15000. Both divisions truncate.
		int others = currentInfo["joinreward"].AsInt / 100;
		int currChamption = currentInfo["championreward"].AsInt / 100;
		int nextReduce = currentInfo["renewreward"].AsInt / 100;
		
		Viewer.StopCopper.text = (totalCopper * nextReduce/100).ToString();
		Viewer.StopPercent.text = (nextReduce).ToString();
		Viewer.OthersCopper.text = (totalCopper * others/100).ToString();
		Viewer.OthersPercent.text = (others).ToString();
		Viewer.CurrentChampionCopper.text = (totalCopper * currChamption/100).ToString();
		Viewer.CurrentChampionPercent.text = (currChamption).ToString();
		
		JSONNode championUserInfo = (e.Data as JSONNode)["content"]["championuserinfo"];
		// Converting the node to a string lets a JSON null champion show up as the text "null". In
		// that case the champion fields are hidden and the method returns before reading userinfo.
		string stringInfo = championUserInfo;
		if(stringInfo == "null") {
			Viewer.ChampionNameLevel.transform.active = false;
			Viewer.ContinueWinTimes.text = string.Empty;
			Viewer.NextDamageReduce.text = string.Empty;
			return;
		}
		
		Viewer.ContinueWinTimes.text = currentInfo["winnums"];
		Viewer.NextDamageReduce.text = currentInfo["attackdamage"]+"%";
		Viewer.ChampionNameLevel.text = championUserInfo["userinfo"]["nickname"]+" lv." + championUserInfo["userinfo"]["level"];
		
		// Gender 1 selects one portrait and any other value selects the other. The portrait is
		// sized pixel-perfect, then scaled to 0.65.
		if(championUserInfo["userinfo"]["gender"].AsInt == 1) {
			Viewer.ChampionPic.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/quan_jiang_nanzhu");
		} else {
			Viewer.ChampionPic.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/quan_jiang_nvzhu");
		}
		Viewer.ChampionPic.MakePixelPerfect();
		Viewer.ChampionPic.transform.localScale = Vector3.one * 0.65f;
	}
}
