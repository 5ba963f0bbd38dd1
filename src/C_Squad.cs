/*
 * Controller that builds the squad screen by pairing an M_Squad model with a V_Squad view, or,
 * through BuildViewOtherSquad, an M_ViewOtherSquad model with a view loaded as V_ViewOtherSquad.
 * Each path links the model to this controller and the view before calling the model's init. Each
 * path also has its own teardown: Destroy for the squad model and DestroyViewOtherSquad for the
 * other-squad model.
 */
using UnityEngine;
public class C_Squad : ControlBase
{
    public V_Squad Viewer;
    public M_Squad Modeler;
    public M_ViewOtherSquad ViewOtherModeler;

	public C_Squad()
	{
	
	}
	public override void Build()
    {
        this.name ="C_Squad";
        BuildModel(typeof(M_Squad));
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_Squad)) as M_Squad;
        Modeler.Controler = this;
        BuildView("V_Squad");
        Viewer = this.ViewerGameObj.GetComponent(typeof(V_Squad)) as V_Squad;
        Modeler.Viewer = Viewer;
        // init runs last, once Controler and Viewer are both set on the model, because init can
        // read them.
        Modeler.init();
    }
    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
    public override void show()
    {
        // When no view object exists, show does nothing, and the model's Show is not called
        // either.
        if (ViewerGameObj != null)
        {
            ViewerGameObj.SetActive(true);
            Modeler.Show();
        }
    }
    public void BuildViewOtherSquad()
    {
        this.name = "C_ViewOtherSquad";
        BuildModel(typeof(M_ViewOtherSquad));
        ViewOtherModeler = this.ModelerGameObj.GetComponent(typeof(M_ViewOtherSquad)) as M_ViewOtherSquad;
        ViewOtherModeler.Controler = this;
        BuildView("V_ViewOtherSquad");
        Viewer = this.ViewerGameObj.GetComponent(typeof(V_Squad)) as V_Squad;
        ViewOtherModeler.Viewer = Viewer;
        ViewOtherModeler.init();
    }
    public void DestroyViewOtherSquad()
    {
        ViewOtherModeler.Destroy();
        // The view and model objects are destroyed directly here instead of through base.Destroy.
        MonoBehaviour.Destroy(ViewerGameObj.gameObject);
        MonoBehaviour.Destroy(ModelerGameObj.gameObject);
    }
}
