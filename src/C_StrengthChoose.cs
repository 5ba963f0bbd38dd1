/*
 * Controller that builds an M_StrengthChoose model and a V_StrengthChoose view, links them and
 * initializes the model. Destroy tears down the model before the base cleanup.
 */
using UnityEngine;
public class C_StrengthChoose : ControlBase {
    public M_StrengthChoose Modeler;
    public V_StrengthChoose Viewer;

    public C_StrengthChoose()	{
    }
    public override void Build()
    {
        this.name = "strengthChoose";
        BuildModel(typeof(M_StrengthChoose));
        Modeler = ModelerGameObj.GetComponent<M_StrengthChoose>();
        Modeler.Controler = this;
        BuildView("V_StrengthChoose");
        Viewer = ViewerGameObj.GetComponent<V_StrengthChoose>();
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
