/*
 * Holds a model's links to its view, messenger, controller and root.
 */
using UnityEngine;

public class ModelBase : MonoBehaviour {

	public ViewBase Viewer;			//MVC体系中用于表示之间关联的对象，也是MVC三角连接层次之一
	public EventCenter Msger;		//MVC体系中用于表示之间关联的对象，也是MVC三角连接层次之一
	public ControlBase Controler;	//用于访问该MODEL的CONTROL对象，以便进行事件反馈处理
	public MainCore _root;
}
