/*
 * Holds the single texture widget that M_GeneralPic fills with a loaded texture.
 */
using UnityEngine;

public class V_GeneralPic : MonoBehaviour 
{
	public UITexture HeroPic;
}
