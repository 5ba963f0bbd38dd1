/*
 * Wraps a skill's template node; setData must run before getId or getName read id and name from
 * it.
 */
using UnityEngine;
using SimpleJSON;


public class Skill {

	JSONNode data=null;//示例数据

	public Skill ()
	{
	}


	public string getId(){
		return (string)data["id"];
	}

	public string getName(){
		return (string)data["name"];
	}

	public void setData(JSONNode _data){
		data=_data;
	}


}
