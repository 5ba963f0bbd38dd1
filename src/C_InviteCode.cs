/*
 * Controller for the invite-code screen: builds the M_InviteCode model and the V_InviteCode view,
 * links them, then starts the model.
 */
using UnityEngine;

public class C_InviteCode : ControlBase
{
    public M_InviteCode Modeler;
    public V_InviteCode Viewer;

    public C_InviteCode()
    {
    }

    public override void Build()
    {
        this.name = "InviteCode";

        this.BuildModel(typeof(M_InviteCode));
        this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_InviteCode)) as M_InviteCode;
        this.Modeler.Controler = this;

        this.BuildView("V_InviteCode");
        this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_InviteCode)) as V_InviteCode;
        // Set before init below, which adds a click handler to Viewer.ConfirmBtn.
        this.Modeler.Viewer = this.Viewer;

        this.Modeler.init();
    }

}
