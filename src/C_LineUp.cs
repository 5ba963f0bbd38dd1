/*
 * Builds and links the lineup model and view in the same order as the other controllers; on
 * teardown it lets the model clean up first.
 */
using UnityEngine;

public class C_LineUp : ControlBase
{
    public M_LineUp Modeler;
    public V_LineUp Viewer;

    public C_LineUp()
    {
    }

    public override void Build()
    {
        this.name = "LineUp";

        this.BuildModel(typeof(M_LineUp));
        this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_LineUp)) as M_LineUp;
        this.Modeler.Controler = this;

        this.BuildView("V_LineUp");
        this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_LineUp)) as V_LineUp;
        this.Modeler.Viewer = this.Viewer;

        this.Modeler.init();
    }

    public override void Destroy()
    {
        // Unregisters the model's Php_18_9 listener and releases textures before the base teardown
        // runs.
        this.Modeler.Destroy();
        base.Destroy();
    }
}
