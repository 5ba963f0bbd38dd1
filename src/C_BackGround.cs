/*
 * Builds only the V_BackGround view; no model is created or stored.
 */
using UnityEngine;

public class C_BackGround : ControlBase
{


    public C_BackGround()
    {
    }

    public override void Build()
    {
        this.BuildView("V_BackGround");

    }

}
