/*
 * Controller whose Destroy forwards to its M_Mineral model, unregistering events.
 */
using UnityEngine;

/// <summary>
/// Mineral控制器。
/// </summary>
public class C_Mineral:ControllerBase {
    public M_Mineral Modeler;

    public void Destroy() {
        Modeler.Destroy();
    }
}
