/*
 * Holds one food item's widgets: name, count, picture, border sprite and a select trigger.
 */
using UnityEngine;

public class V_PetFoodsItem : MonoBehaviour {

	public UILabel Name;
	public UILabel Number;
	public UITexture Pic;
	public UISprite Border;
	public MVCEventTrigger SelectBtn;
}
