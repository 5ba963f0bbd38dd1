/*
 * Builds the AddPhysical trio: the model first, then the view, linking both before
 * M_AddPhysical.init, which uses the view's button. Destroy runs the model's Destroy, dropping its
 * Php_38_16 listener, before base cleanup.
 */
using UnityEngine;

public class C_AddPhysical : ControlBase
	{
		public V_AddPhysical Viewer;
		public M_AddPhysical Modeler;
		
		public C_AddPhysical ()
		{
		
		}
		
		override public void Build ()
		{
			name = "AddPhysical";
			BuildModel (typeof(M_AddPhysical));
			Modeler = ModelerGameObj.GetComponent (typeof(M_AddPhysical)) as M_AddPhysical;
			Modeler.Controler = this;
			
			BuildView ("V_AddPhysical");
			Viewer = ViewerGameObj.GetComponent (typeof(V_AddPhysical)) as V_AddPhysical;
			Modeler.Viewer = Viewer;
			Modeler.init ();
		}
		
		override public void Destroy ()
		{
			Modeler.Destroy ();
			base.Destroy ();
		}
	}
