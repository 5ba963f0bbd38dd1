/*
 * Controller for one squad icon. It builds an M_SquadIconItem model under the given parent and
 * adopts an already existing view object instead of loading one. It then forwards hero info and
 * selected-border updates to that model.
 */
using UnityEngine;

public class C_SquadIconItem : ControlBase
    {
        public V_SquadIconItem Viewer;
        public M_SquadIconItem Modeler;
    public C_SquadIconItem()
	{
	
	}
    public void Build(GameObject _viewer,Transform _parent,int index)
        {
            this.name = "SquadIconItem";
           GameObject go= BuildModel(typeof(M_SquadIconItem));
           go.transform.parent = _parent;
            Modeler = this.ModelerGameObj.GetComponent(typeof(M_SquadIconItem)) as M_SquadIconItem;
            Modeler.Controler = this;
            // The caller supplies the view object, so no BuildView call is made. Viewer is null
            // unless that object carries a V_SquadIconItem.
            ViewerGameObj=_viewer;
            Viewer = this.ViewerGameObj.GetComponent(typeof(V_SquadIconItem)) as V_SquadIconItem;
            Modeler.Viewer = Viewer;
            Modeler.init(index);
        }
    public override void Destroy()
        {
            Modeler.Destroy();
            base.Destroy();
        }
    public void SetInfo(Hero hero,int state)
        {
            Modeler.SetInfo(hero,state);
        }
    public void SetSelectedBorder(int _id)
        {
            Modeler.SetSelectedBorder(_id);
        }
}
