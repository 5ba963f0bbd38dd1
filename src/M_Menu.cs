using UnityEngine;
using SimpleJSON;

public class M_Menu : ModelBase {
	public V_Menu Viewer;					// 视图
	public C_Menu Controler;				// 控制器

	public string cardid;				// 卡牌号码（兑换码）
	
	public void init () {
		Viewer.ListBtn[1].onClick.Add( new EventDelegate(this, "on_click1", new EventData(this, null)));
		Viewer.ListBtn[2].onClick.Add( new EventDelegate(this, "on_click2", new EventData(this, null)));
		Viewer.ListBtn[3].onClick.Add( new EventDelegate(this, "on_click3", new EventData(this, null)));
		Viewer.ListBtn[4].onClick.Add( new EventDelegate(this, "on_click4", new EventData(this, null)));
		Viewer.ListBtn[5].onClick.Add( new EventDelegate(this, "on_click5", new EventData(this, null)));
		Viewer.ListBtn[6].onClick.Add( new EventDelegate(this, "on_click6", new EventData(this, null)));
		Viewer.HideBtn.onClick.Add(new EventDelegate(this,"on_Hide",new EventData(this, null)));
		Viewer.ExcuteBtn.onClick.Add(new EventDelegate(this,"on_Excute",new EventData(this, null)));
		Viewer.ExchangeBtn.onClick.Add(new EventDelegate(this,"on_Exchange",new EventData(this, null)));
		EventCenter.instance().add(this, "http_response");
		EventCenter.instance().asyn_add(this, "Php_11_3");
		setSoundIcon();
	}
	public void Destroy() {
		EventCenter.instance().remove(this, "Php_11_3");
		EventCenter.instance().remove(this, "http_response");
	}
	private void setSoundIcon(){
		string[] icons = {"sound_h","sclience_h"};
		if(SceneConfig.instance().PlayMusic)
		{
			Viewer.BgMusic.spriteName = icons[0];
			Viewer.BgMusicButton.normalSprite = icons[0];
		}
		else
		{
			Viewer.BgMusic.spriteName = icons[1];
			Viewer.BgMusicButton.normalSprite = icons[1];
		}
		if(SceneConfig.instance().PlaySoundEffect)
		{
			Viewer.BgSoundEffect.spriteName = icons[0];
			Viewer.BgSoundEffectButton.normalSprite = icons[0];
		}
		else
		{
			Viewer.BgSoundEffect.spriteName = icons[1];
			Viewer.BgSoundEffectButton.normalSprite = icons[1];
		}
	}
	public void on_click0(EventData e){
	}
	public void on_click1(EventData e){
		bool bgsoundstates = !SceneConfig.instance().PlayMusic;
		SceneConfig.instance().PlayMusic = bgsoundstates;
		// 设置图片
		setSoundIcon();
		// 设置音量
		if(bgsoundstates)
		{
			SceneConfig.instance().PlayMainAudio();
			PlayerPrefs.SetFloat("BgSound",1.0f);
		}
		else
		{
			SceneConfig.instance().StopMainAudio();
			PlayerPrefs.SetFloat("BgSound",0.0f);
		}
	}
	
	public void on_click2(EventData e){
		bool Soundeffectstates = !SceneConfig.instance().PlaySoundEffect;
		if(Soundeffectstates)
		{
			NGUITools.soundVolume = 1f;
		}
		else
		{
			NGUITools.soundVolume = 0f;
		}
		SceneConfig.instance().PlaySoundEffect = Soundeffectstates;
		setSoundIcon();
	}
	
	public void on_click3(EventData e){
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Atlas"]);
	}

	public void on_click4(EventData e){
		string re = (string)_root.Config["MainServerURL"] + "public/notice?code=" + _root.NetDataPackInc.main_server_notice_list();
		_root.NetProxyInc.http_request(re);
	}
	public void on_click5(EventData e){
		Viewer.Star_Reward.active = true;
	}
	public void on_click6(EventData e){
		#if UNITY_ANDROID && !UNITY_EDITOR
		EldaRaSDK.logoutEldaRaSDK();
		#endif
	}

	public void on_Hide(EventData e){
		Viewer.Star_Reward.active = false;
	}
	public void on_Excute(EventData e){
		Viewer.Star_Reward.active = false;
	}
	public void on_Exchange(EventData e){
		JSONNode json = new JSONClass();
		json["code"] = "11-3";
		json["data"] = new JSONClass();
		json["data"]["cardid"] = Viewer.cardid.text;
		_root.NetProxyInc.send_to_socket_php(json,true);
		Viewer.Star_Reward.gameObject.SetActive(false);
	}

	// Http请求
	public void http_response(EventData _ED) {
		JSONNode ServerReturnData = JSONNode.Parse(_ED.Data as string);
		int code = ServerReturnData["code"].AsInt;

		if (code == 0) {
			C_Announce m_Controller = new C_Announce();
			_root.MVCManagerInc.add_control("C_Announce", m_Controller);
			m_Controller.Modeler.SetInfo(ServerReturnData);
		}else {
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(code));
		}
	}

	public void Php_11_3(EventData e){
		JSONNode rewardsArr = (e.Data as JSONNode) ["content"]["rewards"];
		RewardData rewardData = new RewardData ();
		rewardData.init (_root,rewardsArr);
		JSONNode Purse = (e.Data as JSONNode)["content"]["purse"];
		_root.RefreshPurse(Purse);
		Transform viewer_Info = Instantiate (Viewer.SignInRewardMC) as Transform;
		viewer_Info.parent = Viewer.transform;
		viewer_Info.localPosition = Vector3.zero;
		viewer_Info.localScale = Vector3.one;
		
		C_RewardWindow controler = new C_RewardWindow ();
		_root.MVCManagerInc.add_control("C_RewardWindow", controler);
		controler.Build (viewer_Info.gameObject, this.transform);
		controler.Modeler.setInfo (rewardData);
	}

}
