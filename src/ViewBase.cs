//!
//功能描述: 用于封装可视类，并可以访问所有GAMEOBJECT
//时间：2013/09/08
//代码状态：完成
//代码修改记录
//描述：
//	初始化写为Awake
//	添加ViewObj类别，为了便于澄清唯一性，同时便于在编辑器可视化实现GAMEOBJECT以使用TWEEN
//!
using UnityEngine;
using System;
using System.Collections.Generic;



/// <summary>
/// Base view that indexes its inspector-assigned objects by name at Awake.
/// </summary>
public class ViewBase:MonoBehaviour{

	//用于哈希表使用的array
	public ViewObj[] Map;
	//用于根据名字查找对应的脚本
	public Dictionary<string, ViewObj> HashMap;
	//初始过程
	public virtual void Awake() {
		initHashMap();
		
	}
	
	//初始化哈希
	private void initHashMap() {
		//初始化哈希
		HashMap = new Dictionary<string, ViewObj>();
		for(int i=0; i<Map.Length; i++) {
			// Dictionary.Add throws on duplicate names, so every Name in Map must be unique, and
			// Map must not be null.
			HashMap.Add(Map[i].Name, Map[i]);
		}
	}
	
}

//用于哈希和可视化以UNITY编辑器里普通GAMEOBJECT结合观察MVC层次，方便了有生效顺序前提化的组件使用
[Serializable]
public class ViewObj {
	//名字
	public string Name;
	//具体对象
	public GameObject GameObj;
	public MVCEventTrigger EventTrigger;
}
