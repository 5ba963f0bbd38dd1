using UnityEngine;

/// <summary>
/// Result window of a won dragon occupy fight; same layout as the grab-fight window.
/// </summary>
public class V_OccupyFightWin : V_GrabFightWin {
}
