/// <summary>
/// Controller that creates the M_MysticalPeople model and the V_MysticalPeople view, links them to
/// each other, and then starts the model with init, which also sends the first server request.
/// </summary>
public class C_MysticalPeople : ControlBase {
	public M_MysticalPeople Modeler;
	public V_MysticalPeople Viewer;
	
	public C_MysticalPeople (){}
	
	public override void Build(){
		
		name = "MysticalPeople";
		
		BuildModel (typeof(M_MysticalPeople));
		Modeler = ModelerGameObj.GetComponent (typeof(M_MysticalPeople)) as M_MysticalPeople;
		Modeler.Controler = this;
		
		BuildView ("V_MysticalPeople");
		Viewer = ViewerGameObj.GetComponent (typeof(V_MysticalPeople)) as V_MysticalPeople;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
}
