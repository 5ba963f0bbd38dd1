/*
 * Tutorial guide overlay. C_Guide builds M_Guide and V_Guide. Callers queue JSON steps with
 * setNodeList. Each background click or async "checkNextNode" event takes the step at the head of
 * the queue and either counts down its delay or renders it. Rendering puts a message bubble near a
 * spotlight hole framed by four sprites. Once the queue is empty, SceneConfig closes the guide.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class C_Guide : ControlBase 
{

	public V_Guide Viewer;
	public M_Guide Modeler;
	public C_Guide()
	{
		
	}

	public override void Build()
	{
		name="Guide";

		BuildModel(typeof(M_Guide));
		Modeler=(ModelerGameObj.GetComponent(typeof(M_Guide))) as M_Guide;
		Modeler.Controler=this;
		
		BuildView("V_Guide");
		Viewer=(ViewerGameObj.GetComponent(typeof(V_Guide))) as V_Guide;
		Modeler.Viewer=Viewer;

		Modeler.init();
	}
	
	
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
public class M_Guide : ModelBase 
{	
	public V_Guide Viewer;
	public C_Guide Controler;
	
	/// <summary>
	/// Pending guide steps, consumed from index 0 only by checkNextNode.
	/// </summary>
	private List<JSONNode> nodeList;
	/// <summary>
	/// Half the UIRoot design height. setHole uses it to turn top- or bottom-anchored y values into
	/// centre-origin coordinates.
	/// </summary>
	private int halfmanualHeight;
	public M_Guide()
	{
		
	}
	public void init()
	{
		nodeList=new List<JSONNode>();

		halfmanualHeight=_root.NGUIRoot.GetComponent<UIRoot>().activeHeight/2;
		Viewer.BgBtn.onClick.Add(new EventDelegate(this, "on_BgBtn_Click", new EventData(this)));
		// This subscription stays live until Destroy removes it, so Destroy must run before the
		// model goes away.
		EventCenter.instance().asyn_add(this, "checkNextNode");
	}
	public void Destroy()
	{
		EventCenter.instance().remove(this, "checkNextNode");
	}
	public void on_BgBtn_Click(EventData e)
	{
		checkNextNode();
	}
	public void setNodeList(JSONNode node)
	{
		nodeList.Add(node);
	}
	/// <summary>
	/// Reads one step: msg, bgclick, showbg, the hole centre and size, holedir and npcdir. Missing
	/// numeric keys read as 0 through AsInt.
	/// </summary>
	public void setInfo(JSONNode info)
	{
	 
		string msg=info["msg"];
		bool isBgClick=(info["bgclick"].AsInt==1);
		int isHole=info["showbg"].AsInt;
		int center_x=info["centerpointX"].AsInt;
		int center_y=info["centerpointY"].AsInt;
		int width=info["holewidth"].AsInt;
		int height=info["holeheight"].AsInt;

		Viewer.Dialog.text=msg;
		Viewer.BgBtn.gameObject.SetActive(isBgClick);
		
		float alpha;
		// When showbg is 0 there is no hole. The marker is hidden and reset to the origin, and the
		// frame is fully transparent only when a background click is allowed.
		if(isHole==0)
		{
			//全黑
			if(isBgClick)
			{
				alpha=0;
			}else{
				alpha=0.003921569f;
			}
			Viewer.Guide.localPosition=Vector3.zero;
			Viewer.Guide.gameObject.SetActive(false);
			
		}else{
			alpha=0.003921569f;
			string dir=info["holedir"];
			Viewer.Guide.gameObject.SetActive(true);
			setHole(dir,center_x, center_y,width,height);
		}
		
		if(msg==string.Empty)
		{
			Viewer.DialogBg.gameObject.SetActive(false);
		}else{
			Viewer.DialogBg.gameObject.SetActive(true);
			string npcDir=info["npcdir"];
			setTalkPos(npcDir);
			
			// The bubble is the label height plus 70, with a floor of 150. A 50-high label gives
			// 150, a 100-high label gives 170.
			int dialogBgHeight=Viewer.Dialog.height+70;
			dialogBgHeight=Mathf.Max(dialogBgHeight,150);
			Viewer.DialogBg.height=dialogBgHeight;
		}
		
		Viewer.UpBg.alpha=alpha;
		Viewer.DownBg.alpha=alpha;
		Viewer.LeftBg.alpha=alpha;
		Viewer.RightBg.alpha=alpha;
	}
	
	
	/// <summary>
	/// The hole centre is placed first. The top and bottom sprites then go half the height above
	/// and below it, and the side sprites half the width left and right. Integer division halves
	/// the size, so a width of 101 offsets by 50.
	/// </summary>
	private void setHole(string dir, int center_x, int center_y, int width,int height)
	{
		//调整左右手边缘的高度
		Viewer.LeftBg.height=height;
		Viewer.RightBg.height=height;
		if(dir=="center")
		{
			
		}else if(dir=="top")
		{
			// Example: halfmanualHeight 320 and a top offset of 100 give a centre y of 220. For
			// "bottom", 100 gives -220. Any other dir uses the value unchanged.
			center_y=halfmanualHeight-center_y;
		}else if(dir=="bottom")
		{
			center_y-=halfmanualHeight;
		}
		Viewer.Guide.localPosition=new Vector3(center_x,center_y,0);
		
		Viewer.UpBg.transform.localPosition=new Vector3(0,center_y+height/2,0);
		
		Viewer.DownBg.transform.localPosition=new Vector3(0,center_y-height/2,0);

		Viewer.LeftBg.transform.localPosition=new Vector3(center_x-width/2,center_y,0);

		Viewer.RightBg.transform.localPosition=new Vector3(center_x+width/2,center_y,0);
	}

	/// <summary>
	/// The bubble is offset 120 sideways and 140 vertically from the hole marker. An unknown dir
	/// leaves it on the marker with no rotation.
	/// </summary>
	private void setTalkPos(string dir)
	{

		Vector3 pos=Viewer.Guide.localPosition;
		int textOff=0;		
		int rotZ=0;
		int rotY=0;
		switch(dir)
		{
		case "bottomRight":
			pos.x+=120;
			pos.y-=140;
			rotZ=180;
			rotY=0;
			textOff=-20;
			break;
		case "bottomLeft":
			pos.x-=120;
			pos.y-=140;
			rotZ=180;
			rotY=180;
			textOff=-20;
			break;
		case "topLeft":
			pos.x-=120;
			pos.y+=140;
			rotZ=0;
			rotY=180;
			textOff=20;
			break;
		case "topRight":
			pos.x+=120;
			pos.y+=140;
			rotZ=0;
			rotY=0;
			textOff=20;
			break;
		}
		// The rotZ value goes into the X Euler angle and rotY into the Y angle. A value of 180 on
		// either flips the bubble sprite.
		Viewer.DialogBg.transform.localEulerAngles=new Vector3(rotZ, rotY, 0);
		Viewer.DialogBg.transform.localPosition=pos;
		
		// The text sits 20 inside the bubble. For topRight with the marker at (0,0), the bubble is
		// at (120,140) and the text at (120,160).
		pos.y+=textOff;
		Viewer.Dialog.transform.localPosition=pos;
	}
	
	public void checkNextNode(EventData e)
	{
		checkNextNode();
	}
	/// <summary>
	/// Delay countdown: a step with nextNodeShow 3 is written back as 2, then 1, and shows on the
	/// third call. Values 1, 0 or missing show at once. A step leaves the queue only when shown.
	/// </summary>
	public void checkNextNode()
	{
		if(nodeList.Count>0)
		{
			JSONNode json=nodeList[0];
			int next=json["nextNodeShow"].AsInt-1;
			if(next<=0)
			{
				Viewer.gameObject.SetActive(true);
				setInfo(json);
				nodeList.RemoveAt(0);
			}else{
				json["nextNodeShow"].AsInt=next;
				//如果下个还不显示，就临时关闭预览
				Viewer.gameObject.SetActive(false);
			}
		}else{
			// An empty queue ends the guide, including when a call arrives after the last step has
			// been shown.
			SceneConfig.instance().closeGuide();
		}
	}
}
/// <summary>
/// UpBg, DownBg, LeftBg and RightBg frame the hole. Guide marks its centre, and DialogBg and Dialog
/// form the message bubble.
/// </summary>
public class V_Guide : MonoBehaviour 
{
	public MVCEventTrigger BgBtn;
	public UISprite UpBg;
	public UISprite DownBg;
	public UISprite LeftBg;
	public UISprite RightBg;
	public UISprite DialogBg;
	public UILabel Dialog;
	
	public Transform Guide;
	
}
