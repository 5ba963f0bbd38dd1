using UnityEngine;

/// <summary>
/// Result window of a lost dragon occupy fight; same layout as the grab-fight window.
/// </summary>
public class V_OccupyFightLost : V_GrabFightLost {
}
