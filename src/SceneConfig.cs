/*
 * Holds scene-wide state behind a lazily created singleton: scene nodes and prefabs, sound
 * settings, a loading overlay and stacked system tips. Textures and sprites loaded through it are
 * recorded so they can be unloaded in bulk. It queries the SQLite tables sg_switch and sg_guide to
 * decide whether a feature is unlocked and which feature unlocked between two levels. The same
 * tables supply the guide steps fed to a C_Guide control. The loading overlay keeps a count of
 * pending shows, so only the last hide conceals it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneConfig{
	/// <summary>
	/// Created on the first instance() call; Model, NGUIRoot, LoadingMc and _root start null and
	/// must be assigned before controls or loading are used.
	/// </summary>
	public static SceneConfig ins;
	
	public Transform Model;
	public Transform NGUIRoot;
	public Transform LoadingMc;
	public Transform SystemTipsMc;
	
	public MainCore _root;
	
	public float fightSpeed; //战斗速度
	
	/// <summary>
	/// Stack of panel depths for system tips, starting at 20; each new tip takes the top value and
	/// pushes that value plus one.
	/// </summary>
	private ArrayList systemTipsDepths;
	
	private List<Texture2D> textureList = new List<Texture2D>();
	private List<UnityEngine.Object> spriteList = new List<UnityEngine.Object>();
	
	private Transform loadingObj;
	private TweenAlpha loadingTween;
    private UIWidget loadingWidget;
	/// <summary>
	/// Holds one entry per outstanding show_loading call; only the count matters.
	/// </summary>
	private List<int> loadingQueue;
	
	public AudioSource MainAudio;
	public AudioClip ButtonClickAudio;
	
	public bool PlayMusic{
		get;
		set;
	}
	
	public bool PlaySoundEffect{
		get;
		set;
	}
	
	private SimpleJSON.JSONNode newSystemNode;
	
	/////guide
	private C_Guide guide;
	
	
	public SceneConfig() {	
		loadingQueue = new List<int>();
		fightSpeed = 1;
		// Any stored value other than exactly 1 turns the setting off, and a missing key defaults
		// to on.
		PlayMusic = PlayerPrefs.GetFloat("BgSound", 1) == 1?true:false;
		PlaySoundEffect = PlayerPrefs.GetFloat("Sound", 1) == 1?true:false;
		
		systemTipsDepths = new ArrayList();
		systemTipsDepths.Add(20);
	}
	
	public static SceneConfig instance() {
		if(ins == null) {
			ins = new SceneConfig();
		}
		
		return ins;
	}

	/////加载实例化依赖对象
	public virtual GameObject Load(string _Name) {
		GameObject _Object = Resources.Load(_Name) as GameObject;
		if(_Object == null) {
			// A missing resource falls back to a fixed effect prefab instead of null.
			_Object = Resources.Load("Fx/dajizhong") as GameObject;
		}
		return _Object;
	}
	
	public virtual Texture2D LoadTexture(string _Name)
	{
		Texture2D t2d = Resources.Load<Texture2D>(_Name);
		// Recorded so ReleaseTexture can unload it later; a failed load adds null as well.
		textureList.Add(t2d);
		return t2d;
	}
	
	public virtual Sprite LoadSprite(string _Name)
	{
		// The untyped asset is recorded for ReleaseSprite, while a separate typed Sprite load is
		// returned.
		UnityEngine.Object sp = Resources.Load(_Name);
		spriteList.Add(sp);
		return Resources.Load<Sprite>(_Name);
	}
	
	public void ReleaseTexture()
	{
		for(int i=0, max=textureList.Count; i<max; ++i)
		{
			Texture2D t2d = textureList[i];
			textureList[i] = null;

			Resources.UnloadAsset(t2d);
		}
		
		textureList.Clear();
	}
	
	public void ReleaseSprite()
	{
		for(int i=0, max=spriteList.Count; i<max; ++i)
		{
			UnityEngine.Object sp = spriteList[i];
			spriteList[i] = null;
			Resources.UnloadAsset(sp);
		}
		spriteList.Clear();
	}

	public virtual AudioClip LoadAudioClip(string _Name) {
		return Resources.Load<AudioClip>(_Name);
	}
	
	//建立MVC层次管理节点
	public virtual GameObject BuildScriptObject(Type _ModelType) {
		// The node is named after the type's full name and parented under Model.
		GameObject _Object = new GameObject(_ModelType.FullName);
		_Object.AddComponent(_ModelType);
		_Object.transform.parent = Model;
		return _Object;
	}
	
	//show loading
	public virtual void show_loading() {
		// Each call adds one entry to the count. With two overlapping requests the count is 2; the
		// first hide leaves 1 and the overlay stays, and the second hide reaches 0 and hides it.
		loadingQueue.Add(0);
		if(loadingObj == null) {
			// The first call instantiates the overlay and finds the scene's TweenAlpha, which
			// later calls reuse.
			loadingObj = UnityEngine.Object.Instantiate(LoadingMc) as Transform;
			loadingObj.parent = NGUIRoot;
			loadingObj.localScale = Vector3.one;
			loadingObj.localPosition = Vector3.zero;
			loadingTween = UnityEngine.Object.FindObjectOfType(typeof(TweenAlpha)) as TweenAlpha;
            loadingWidget = loadingTween.transform.GetComponent<UIWidget>();
		} else if(loadingQueue.Count <= 1){
            loadingWidget.alpha = 0;

            loadingTween.enabled = true;
			loadingTween.Play();
			loadingObj.gameObject.SetActive(true);
		}
	}
	
	//hide loading
	public virtual void hide_loading() {
		// Removing from an empty list does nothing, so extra hides leave the count at zero.
		loadingQueue.Remove(0);
		if(loadingQueue.Count == 0 && loadingObj != null)
			loadingObj.gameObject.SetActive(false);
	}
	
	//播放背景音乐
	public void PlayMainAudio()
	{
		if(PlayMusic)
			MainAudio.Play();
	}
	
	//停止背景音乐
	public void StopMainAudio()
	{
		MainAudio.Stop();
	}

	////设置各种提示窗口等
	public void show_systemTips(string tips) {
		// The top of the depth stack gives this tip's panel depth: with [20], the first tip gets
		// 20 and the stack becomes [20, 21].
		int nowDepth = (int)systemTipsDepths[systemTipsDepths.Count - 1];
		Transform obj = UnityEngine.Object.Instantiate(SystemTipsMc) as Transform;
		obj.parent = NGUIRoot;
		obj.localPosition = new Vector3(0,0,0);
		obj.localScale = new Vector3(1,1,1);
		SystemTips st = obj.GetComponent("SystemTips") as SystemTips;
		st.panel.depth = nowDepth;
		st.panel.Refresh();
		systemTipsDepths.Add(nowDepth + 1);
		st.SetText(tips);
		// When the tip's tween finishes, onPopupFinished trims the stack.
		EventDelegate.Add(st.tween.onFinished, onPopupFinished);
	}
	
	public void show_heropropertychange(string tips) {
		_root.show_heropropertychange(tips);
	}
	
	public void onPopupFinished() {
		// Removes index 1, so the base 20 at index 0 stays: [20, 21, 22] becomes [20, 22].
		systemTipsDepths.RemoveAt(1);
	}
	
	
	public bool checkSystemOpen(SystemType system_id) {
		bool result = false;
		// The enum's integer value selects the row; when no row exists, the method returns false
		// without showing a tip.
		string query = "SELECT * FROM sg_switch WHERE id = " + (int)system_id;
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, query);
		if (qr.Step()) 
		{
			int level = qr.GetInteger("needlevel");
			int leveluser = _root.UserInfo["level"].AsInt;
			if (leveluser >= level) {
				result = true;
			}else {
				// "xx" in the unlock text is replaced by the required level, so a needlevel of 15
				// puts "15" in its place.
				string unlockTip = qr.GetString("unlockneed").Replace("xx",level.ToString());
				show_systemTips(unlockTip);
			}
		}
		qr.Release();
		return result;
	}
	
	public void checkNewSystem(int nowlevel,int lastlevel){
		newSystemNode = null;
		// Descending order makes the highest newly reached level win. With lastlevel 9, nowlevel
		// 12 and rows 15, 12, 10, row 12 is picked, since 15 exceeds nowlevel.
		string query = "SELECT * FROM sg_switch ORDER BY needlevel DESC";
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, query);
		int level,show;
		while (qr.Step()) 
		{
			level	=	qr.GetInteger("needlevel");
			show 	=	qr.GetInteger("show");
			// A row needs show equal to 1 and a needlevel above lastlevel and no higher than
			// nowlevel.
			if(nowlevel>=level && lastlevel < level && show == 1){
				newSystemNode = qr.GetOneData();
				break;
			}
		}
		qr.Release();
	}

	public void checkShowNewSystem(){
		// The stored unlock is shown only while no C_Battle model exists, and it is cleared once
		// shown.
		if (newSystemNode != null && _root.MVCManagerInc.get_model("C_Battle")==null) {
			C_NewSystem sys = new C_NewSystem();
			_root.MVCManagerInc.add_control("C_NewSystem", sys);
			sys.Modeler.setInfo(newSystemNode);
			newSystemNode = null;
		}
	}
	
	public void checkGuide(SystemType id){
		string query = "SELECT * FROM sg_guide WHERE mainid = " + (int)id;
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, query);
		if (qr.Step ()) {
			int gid = qr.GetInteger("id");
			if(guide == null){
				// One guide control is reused across calls until closeGuide destroys it.
				guide = new C_Guide();
				guide.Build();
			}
			// Steps start at the row after the matched one, while the matched row itself goes to
			// setInfo.
			setGuideList(gid+1);
			guide.Modeler.setInfo(qr.GetOneData());
		}
		qr.Release();
	}
	
	public void closeGuide(){
		if(guide != null){
			guide.Destroy();
			guide = null;
		}
	}
	
	private void setGuideList(int guideid){
		string query = "SELECT * FROM sg_guide WHERE id = " + guideid;
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, query);
		if (qr.Step ()) {
			int endtag = qr.GetInteger("endtag");
			guide.Modeler.setNodeList(qr.GetOneData());
			qr.Release();
			// endtag 2 marks the last step; otherwise the recursion continues with the next id
			// until a row is missing.
			if(endtag == 2){
				return;
			}
			setGuideList(guideid +1 );
		} else {
			qr.Release();
		}
	}
}


/// <summary>
/// Tip popup component; SetText sizes the background to fit the label.
/// </summary>
public class SystemTips:MonoBehaviour {
	public TweenAlpha tween;
	public UILabel Tips;
	public UISprite Bg;
	public UIPanel panel;

	public void Destroy() {
		Destroy(gameObject);
	}
	
	public void SetText(string tips) {
		Tips.text = tips;
		// The background stays 30 units taller than the label, so a 40-high label gives a 70-high
		// background.
		Bg.height = Tips.height + 30;
	}
}
