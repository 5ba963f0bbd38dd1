/*
 * Wraps one hero as a template node (data) and a per-player node (backData), with SimpleJSON
 * getters over both. Template getters need setData or SampleData first. backData getters fall back
 * when backData is null: -1 for position and lockon, 0 for star and forward levels, 1 for strength
 * level, and null for the nested data nodes. The copper and strength-exp getters and both level
 * setters need backData to be set.
 */
using UnityEngine;
using SimpleJSON;

public class Hero
{
	JSONNode data = null;//示例数据
	JSONNode backData = null;// 该英雄的个人数据
	string name = null;
	float forwardlevel;
	float strengthlevel;
	float forwardcoppers;
	float strengthcoppers;
	float strengthexps;
	float strengthexp;
	float starlevel;
	float position;
	float lockon;
	/// <summary>
	/// Hp, Att, Wf and Ff start at -1 and change only through their property setters; nothing in
	/// this class computes them.
	/// </summary>
	double hp = -1, att = -1, wf = -1, ff = -1;//血 攻 物防 法防
	 
	public Hero ()
	{
	}

	public JSONNode SampleData{
	get{return data;}
	set{ data=value;}
	}
	
	public JSONNode BackData{
		get{return backData;}
		set{ backData=value;}
	}


	public double Hp{
		get{return hp;}
		set{hp=value;}
	}

	public double Att{
		get{return att;}
		set{att=value;}
	}
	
	public double Wf{
		get{return wf;}
		set{wf=value;}
	}
	
	public double Ff{
		get{return ff;}
		set{ff=value;}
	}
	
	public void setData (JSONNode _data)
	{
		data = _data;
	}

	public int getSellexp(){
		return data["sellexp"].AsInt;
	}
	
	public string getId (){
		return (string)data ["id"];
	}
	
	public string getName (){
		return (string)data ["name"];
	}

	/// <summary>
	/// Returns the stored name only at position 0. Without backData the position is -1, so the
	/// result is empty.
	/// </summary>
	public string getRoleName(){
		if(getPosition() == 0){
			return name;
		}
		return string.Empty;
	}

	public void setName(string _name){
		name = _name;
	}
	
	public float getQuality (){
		return data ["quality"].AsFloat;
	}
	
	public float getMagicaldefensegrow (){
		return data ["magicaldefensegrow"].AsFloat;
	}
	
	public float getPhysicaldefensegrow (){
		return data ["physicaldefensegrow"].AsFloat;
	}
	
	public float getMagicaldefensebase (){
		return data ["magicaldefensebase"].AsFloat;
	}
	
	public float getPhysicaldefensebase (){
		return data ["physicaldefensebase"].AsFloat;
	}
	
	public float getAttackbase (){
		return data ["attackbase"].AsFloat;
	}
	
	public int getSellcopper (){
		return data ["sellcopper"].AsInt;
	}
	
	public string getIntro (){
		return (string)data ["intro"];
	}
	
	public float getCommand (){
		return data ["command"].AsFloat;
	}
	
	public float getForce (){
		return data ["force"].AsFloat;
	}
	
	public float getWisdom (){
		return data ["wisdom"].AsFloat;
	}
	
	public string getHeadpic (){
		return (string)data ["headpic"];
	}
	
	public string getTalentstep (){
		return (string)data ["talentstep"];
	}
	
	public string getQuanjiangpic2 (){
		return (string)data ["quanjiangpic2"];
	}
	
	public int getColor (){
		return data ["color"].AsInt;
	}
	
	public float getHealthfactor1 (){
		return data ["healthfactor1"].AsFloat;
	}
	
	public float getHealthfactor2 (){
		return data ["healthfactor2"].AsFloat;
	}
	
	public string getProfitIds (){
		return (string)data ["profit_ids"];
	}
	
	public int getStars (){
		return data ["stars"].AsInt;
	}
	
	public string getNormalskill (){
		return (string)data ["normal_skill_id"];
	}
	
	public string getAngryskill (){
		return (string)data ["angry_skill_id"];
	}
	
	/// <summary>
	/// Reads the same headpic field as getHeadpic.
	/// </summary>
	public string getHeroIcon (){
		return (string)data ["headpic"];
	}
	
	public string getZhanJiangPic (){
		return (string)data ["zhanjiangpic"];
	}
	
	public string getForwardstep (){
		return (string)data ["forwardstep"];
	}
	
	public int getNation (){
		return data ["nation"].AsInt;
	}
	
	public int getPosition (){
		if (null != backData) {
			return backData ["position"].AsInt;
		} 
		return -1;
	}

	public int getStarlevel(){
		if (null != backData) {
			return backData ["starlevel"].AsInt;
		} 
		return 0;
	}

	public JSONNode getDestinydata(){
		if(null!=backData){
			return backData ["destinydata"];
		}
		return null;
	}

	public JSONNode getEquipdata(){
		if(null!=backData){
			return backData ["equipdata"];
		}
		return null;
	}

	public JSONNode getTreasuredata(){
		if(null!=backData){
			return backData ["treasuredata"];
		}
		return null;
	}

	public JSONNode getFightsouldata(){
		if(null != backData){
			return backData ["fightsouldata"];
		}
		return null;
	}
	
	//本地临时 升级 方便 同步数据 在服务器请求 同步过来时 设置 正确的数据
	public int getForwardlevel(){
		if (null != backData) {
			return backData ["forwardlevel"].AsInt;
		} 
		return 0;
	}

	public void setForwardlevel(int level){
		// Writes the level into backData as a string, and getForwardlevel reads it back through
		// AsInt; a later setBackData replaces the whole node.
		backData ["forwardlevel"]=level.ToString();
	}
	
	public int getStrengthlevel (){
		if (null != backData) {
			return backData ["strengthlevel"].AsInt;
		} 
		return 1;
	}
	
	public int getForwardcoppers(){
		return backData ["forwardcoppers"].AsInt;
	}

	public int getLockon(){
		if (null != backData) {
			return backData ["lockon"].AsInt;
		} 
		return -1;
	}

	//本地临时 升级 方便 同步数据 在服务器请求 同步过来时 设置 正确的数据
	public string getBackId(){
		if(null!=backData){
			// The id goes through AsInt before it becomes text, so "12" gives "12" and a
			// non-numeric id gives "0".
			return backData ["id"].AsInt+(string.Empty);
		}
		return "-1";
	}

	public int getStrengthcoppers(){
		return backData ["strengthcoppers"].AsInt;
	}

	public int getStrengthexps(){
		return backData ["strengthexps"].AsInt;
	}

	public int getStrengthexp(){
		return backData ["strengthexp"].AsInt;
	}


	//本地临时 升级 方便 同步数据 在服务器请求 同步过来时 设置 正确的数据
	public void setLevel(int _newLevel){
		// Same string write as setForwardlevel, but for strengthlevel, which getStrengthlevel
		// reads back.
		backData ["strengthlevel"]=_newLevel.ToString();
	}
	
	public void setBackData(JSONNode _backData){
		backData=_backData;

	}
}
