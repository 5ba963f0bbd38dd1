/*
 * Creates the recharge-gift panel by building the model and then the named view. It links them and
 * calls init, which immediately requests the gift data.
 */
using UnityEngine;
// ReSharper disable once CheckNamespace
public class C_RechargeGift : ControlBase
{
    public V_RechargeGift Viewer;

    public M_RechargeGift Modeler;

    public override void Build()
    {
        name = "RechargeGift";

        BuildModel(typeof(M_RechargeGift));

        Modeler = ModelerGameObj.GetComponent(typeof(M_RechargeGift)) as M_RechargeGift;
        Modeler.Controler = this;

        BuildView("V_RechargeGift");

        Viewer = ViewerGameObj.GetComponent(typeof(V_RechargeGift)) as V_RechargeGift;
        Modeler.Viewer = Viewer;

        Modeler.init();
    }


    public override void Destroy()
    {
        // The model unregisters its server-event listeners before the base teardown runs.
        Modeler.Destroy();
        base.Destroy();
    }
    
}
