// Stand-in for the NGUI UI package: the widgets keep what the scripts set on them (nothing is drawn),
// UIButtonMessage forwards a click, the tweens move or scale their object over the frames and then
// call their receiver, and Localization reads a `key = value` language file.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : Object {
}

public class UIWidget : MonoBehaviour {
	public Color color=new Color(1,1,1,1);
	public int depth;

	/// <summary>
	/// Does nothing in this stub, while NGUI resizes the widget to match its sprite or texture in
	/// pixels.
	/// </summary>
	public void MakePixelPerfect(){}
}

public class UISprite : UIWidget {
	public UIAtlas atlas;
	public string spriteName;
}

public class UISlicedSprite : UISprite {
}

public class UILabel : UIWidget {
	public string text;
}

public class UITexture : UIWidget {
	public Material material;
}

public class UIButtonSound : MonoBehaviour {
}

public class UISpriteAnimation : MonoBehaviour {
	public bool loop;
	public int framesPerSecond;
	public string namePrefix;

	public void Reset(){}
}

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick(){
		target.SendMessage(functionName);
	}
}

public class UITweener : MonoBehaviour {
	public float duration=1;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float elapsed;

	public void Reset(){ elapsed=0; }

	/// <summary>
	/// The direction is ignored here, so Play(false) still runs from "from" to "to"; NGUI would
	/// play it in reverse.
	/// </summary>
	public void Play(bool forward){ enabled=true; }

	void Update(){
		elapsed+=Time.deltaTime;
		float factor=elapsed>=duration?1:elapsed/duration;
		sample(factor);
		if(factor>=1){
			enabled=false;
			if(eventReceiver!=null){
				eventReceiver.SendMessage(callWhenFinished);
			}
		}
	}

	protected virtual void sample(float factor){}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void sample(float factor){ transform.localPosition=Vector3.Lerp(from,to,factor); }
}

public class TweenScale : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void sample(float factor){ transform.localScale=Vector3.Lerp(from,to,factor); }
}

public class TweenColor : UITweener {
}

public class Localization {
	public static Localization instance;
	Dictionary<string,string> values=new Dictionary<string,string>();

	public Localization(string path){
		foreach(string line in System.IO.File.ReadAllLines(path)){
			int i=line.IndexOf('=');
			if(i>0){
				values[line.Substring(0,i).Trim()]=line.Substring(i+1).Trim();
			}
		}
	}

	public string Get(string key){
		string value;
		return values.TryGetValue(key,out value)?value:key;
	}
}
