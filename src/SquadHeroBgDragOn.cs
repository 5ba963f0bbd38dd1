using UnityEngine;

/// <summary>
/// Drag area behind a hero picture on the famous-general screen; Target is the picture it stands for,
/// or the view's NoneObj for an empty slot.
/// </summary>
public class SquadHeroBgDragOn : MonoBehaviour
{
	public Transform Target;
}
