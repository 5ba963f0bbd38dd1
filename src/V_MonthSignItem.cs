/*
 * Widgets of one day cell, filled and toggled by M_MonthSignItem; Atlas holds the two atlases its
 * icon switches between.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

public class V_MonthSignItem : ViewBase {
	public UILabel Name;

	public UILabel Num;

	public GameObject VIPObj;

	public UILabel VIPLevel;

	public UISprite Icon;

	public UISprite IconBorder;

	public UISprite IconBg;

	public UISprite HasGet;

	public Transform HightBg;

	public MVCEventTrigger Button;

	public UIAtlas[] Atlas;

}
