/*
 * Wraps one item as two SimpleJSON nodes: data, the template row, and backData, the player's own
 * copy. Getters read fields straight from one node or the other, so the template getters need
 * setData first. Some backData getters return a fallback when backData is null; others dereference
 * it directly and need setBackData to have run.
 */
using UnityEngine;
using SimpleJSON;


public class Goods {

	JSONNode data=null;//示例数据
	JSONNode backData=null;// 该物品的个人数据
	string des=null;//描述
	string bouns=null;

	/// <summary>
	/// These are fallback levels, returned by getStrengthlevel and getForwardlevel only while
	/// backData is null.
	/// </summary>
	int strengthlevel;
	int forwardlevel;

	public Goods ()
	{
	}

	public static string NoneStr = string.Empty;

	public void setData(JSONNode _data){
		data=_data;
	}

	public void setBackData(JSONNode _backData){
		backData=_backData;
	}

	public void setDes(string str){
		des=str;
	}

	public string getDes(){
		return des;
	}


	/// <summary>
	/// Reads the player's id from backData with no null check, unlike getItemId, which reads the
	/// template id.
	/// </summary>
	public int getId(){
		return backData ["id"].AsInt;
	}
	public int getItemId(){
		return data["id"].AsInt;
	}
	public string getIntro(){
		return (string)data["intro"];
	}
	public int getSuit_id(){
		return data ["suit_id"].AsInt;
	}
	public int getCombineneeds(){
		return data ["combineneeds"].AsInt;
	}
	public int getSellcoppper(){
		return data ["sellcopper"].AsInt;
	}
	public int getHeroId(){
		if(null!=backData){
			return backData["hero_id"].AsInt;
		}
		return -1;
	}

	public int getType(){
		return data ["type"].AsInt;
	}

	public int getCategory(){
		return data ["category"].AsInt;
	}

	public string getStrength_fee_id(){
		return (string)data ["strength_fee_id"];
	}

	public int getStrengthexps(){
		if(null!=backData){
			return backData ["strengthexps"].AsInt;
		}
		return 0;
	}

	public int getStrengthexp(){
		if(null!=backData){
			return backData ["strengthexp"].AsInt;
		}
		return 0;
	}

	public int getStrengthcoppers(){
		return backData ["strengthcoppers"].AsInt;
	}

	public int getConsume_id(){
		return data ["consume_id"].AsInt;
	}

	public int getStars(){
		return data["stars"].AsInt;
	}

	public int getQuality(){
		return data["quality"].AsInt;
	}

	public string getName(){
		return (string)data["name"];
	}

	public string getSmallIcon(){
		return (string)data["icon1"];
	}

	public string getBigIcon(){
		return (string)data["icon2"];
	}

	public string getAbilitydata(){
		return (string)data["abilitydata"];
	}

	public string getLevelupId(){
		return (string)data["levelup_id"];
	}

	public int getSellexp(){
		return data["sellexp"].AsInt;
	}

	public int getStrengthlevel(){
		if(null!=backData){
			return backData["strengthlevel"].AsInt;
		}
		return this.strengthlevel;
	}

	public int getForwardlevel(){
		if(null!=backData){
			return backData ["forwardlevel"].AsInt;
		}
		return this.forwardlevel;
	}

	/// <summary>
	/// Returns the raw id text, or "-1" when there is no backData.
	/// </summary>
	public string getBackId(){
		if(null!=backData){
			return (string)backData ["id"];
		}
		return "-1";
	}

	public int getCount(){
		if(null!=backData){
			return backData ["count"].AsInt;
		}
		return 0;
	}

	public JSONNode getWashdata(){
		return backData ["washdata"];
	}

	public void setBouns(string _str){
		bouns = _str;
	}
	
	public string getBouns(){
		return bouns;
	}


	public string getCombineHeorId(){
		return (string)data["combine_id"];
	}
	public void setStrengthLevel(int _newLevel){
		this.strengthlevel=_newLevel;
	}
	
	public void setForwardLevel(int _newLevel){
		this.forwardlevel=_newLevel;
	}
	
}
