/*
 * Builds only the V_SelfLogin view, with no model or stored references.
 */
using UnityEngine;

public class C_SelfLogin : ControlBase
{

    public C_SelfLogin()
    {
    }

    public override void Build()
    {
        this.BuildView("V_SelfLogin");
    }
}
