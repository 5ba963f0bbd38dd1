/*
 * Inspector-set label, sprite, click trigger and transform references for a single hero entry.
 */
using UnityEngine;

public class V_FamousHeroItem : MonoBehaviour 
{
	public UILabel HeroName;
	public UILabel HeroFavor;
	public UISprite HeroPic;
	public MVCEventTrigger HeroPicClick;
	public Transform Line;
	public UISprite HeroBg;
}
