// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, nothing drawn
// or played. Engine is the host's side: the loaded objects, the scene loader and the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

#pragma warning disable 660,661
public class Object {
	public string name;
	bool destroyed;

	// As in Unity, a destroyed object equals null.
	public static bool operator==(Object a,Object b){
		return (object)a==null || a.destroyed?(object)b==null || b.destroyed:(object)a==b;
	}

	public static bool operator!=(Object a,Object b){ return !(a==b); }

	/// <summary>
	/// Destroys at once, sending OnDestroy right away; Unity waits until the end of the current
	/// frame.
	/// </summary>
	public static void Destroy(Object o){
		GameObject go=o as GameObject;
		if(go!=null){
			go.destroy();
		}
		o.destroyed=true;
	}

	public static void DestroyImmediate(Object o){ Destroy(o); }

	/// <summary>
	/// Makes a shallow copy of this object alone, not added to Engine.objects; Unity copies a
	/// GameObject with its components and children.
	/// </summary>
	public static Object Instantiate(Object o){ return (Object)o.MemberwiseClone(); }

	/// <summary>
	/// Casts to GameObject, so passing a component throws here; Unity also accepts a component and
	/// keeps its GameObject.
	/// </summary>
	public static void DontDestroyOnLoad(Object o){ ((GameObject)o).kept=true; }

	public static Object[] FindObjectsOfType(System.Type type){
		List<Object> found=new List<Object>();
		foreach(GameObject go in Engine.objects){
			foreach(Component c in go.components){
				if(go.activeInHierarchy && type.IsInstanceOfType(c)){
					found.Add(c);
				}
			}
		}
		return found.ToArray();
	}
}

public class GameObject : Object {
	public Transform transform=new Transform();
	public bool activeSelf=true;
	internal bool kept;
	internal List<Component> components=new List<Component>();

	public GameObject(string name){
		this.name=name;
		transform.gameObject=this;
		components.Add(transform);
		Engine.objects.Add(this);
	}

	public bool activeInHierarchy {
		get { return activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); }
	}

	public T AddComponent<T>() where T : Component, new(){
		T c=new T();
		c.gameObject=this;
		components.Add(c);
		awake();
		return c;
	}

	public T GetComponent<T>() where T : Component {
		foreach(Component c in components){
			if(c is T){
				return (T)c;
			}
		}
		return null;
	}

	/// <summary>
	/// Sends no OnEnable or OnDisable, which Unity sends on each change.
	/// </summary>
	public void SetActive(bool b){
		activeSelf=b;
		awake();
	}

	public void SetActiveRecursively(bool b){
		foreach(Transform t in transform.children){
			t.gameObject.SetActiveRecursively(b);
		}
		SetActive(b);
	}

	/// <summary>
	/// A method that no component has is skipped silently; Unity's SendMessage logs an error by
	/// default when nothing receives it.
	/// </summary>
	public void SendMessage(string method){
		foreach(Component c in components.ToArray()){
			c.send(method);
		}
	}

	// Awake comes once, when the object is active and no scene is being built.
	internal void awake(){
		if(!activeInHierarchy || Engine.loading){
			return;
		}
		foreach(Component c in components.ToArray()){
			if(!c.awoken){
				c.awoken=true;
				c.send("Awake");
			}
		}
		foreach(Transform t in transform.children.ToArray()){
			t.gameObject.awake();
		}
	}

	internal void destroy(){
		foreach(Transform t in transform.children.ToArray()){
			t.gameObject.destroy();
		}
		if(transform.parent!=null){
			transform.parent.children.Remove(transform);
		}
		Engine.objects.Remove(this);
		Engine.timers.RemoveAll(t=>t.owner.gameObject==this);
		foreach(Component c in components){
			if(c.awoken){
				c.send("OnDestroy");
			}
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	internal bool awoken;
	internal bool started;

	public Transform transform { get { return gameObject.transform; } }

	public Collider collider { get { return gameObject.GetComponent<Collider>(); } }

	// Calls the script's own method of that name, private or inherited, as the engine does.
	internal void send(string method){
		for(System.Type t=GetType();t!=null;t=t.BaseType){
			MethodInfo m=t.GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly);
			if(m!=null){
				m.Invoke(this,null);
				return;
			}
		}
	}
}

public class Transform : Component {
	public Vector3 localPosition;
	public Vector3 localScale=new Vector3(1,1,1);
	internal List<Transform> children=new List<Transform>();
	Transform _parent;

	public Transform parent {
		get { return _parent; }
		// Setting null throws, and the old parent keeps this child; Unity detaches on null and
		// moves the transform out of its old parent.
		set {
			_parent=value;
			value.children.Add(this);
		}
	}
}

public class Behaviour : Component {
	public bool enabled=true;
}

public class Collider : Behaviour {
}

public class AudioSource : Behaviour {
	/// <summary>
	/// Plays nothing; Unity plays the clip.
	/// </summary>
	public void PlayOneShot(AudioClip clip){}
}

public class MonoBehaviour : Behaviour {
	public void Invoke(string method,float time){ InvokeRepeating(method,time,0); }

	public void InvokeRepeating(string method,float time,float repeatRate){
		Engine.timers.Add(new Engine.Timer{owner=this,method=method,due=Time.time+time,repeat=repeatRate});
	}

	public void CancelInvoke(string method){
		Engine.timers.RemoveAll(t=>t.owner==this && t.method==method);
	}

	public void StartCoroutine(IEnumerator routine){
		Engine.step(new Engine.Timer{owner=this,routine=routine});
	}
}

public class WaitForSeconds {
	public float seconds;

	public WaitForSeconds(float seconds){ this.seconds=seconds; }
}

// Reads a file or an http address at once, so it is done when made; a coroutine that yields it goes on
// the next frame.
public class WWW {
	public string url;
	public byte[] bytes;
	public string error;

	public WWW(string url){
		this.url=url;
		try{
			bytes=url.StartsWith("http")?new System.Net.Http.HttpClient().GetByteArrayAsync(url).Result:System.IO.File.ReadAllBytes(url);
		}catch(System.Exception e){
			error=e.Message;
		}
	}

	public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

	public Texture2D texture { get { return new Texture2D{name=System.IO.Path.GetFileName(url)}; } }
}

public class Material : Object {
	public Texture mainTexture;
}

public class Texture : Object {
}

public class Texture2D : Texture {
}

public class AudioClip : Object {
}

public struct Vector3 {
	public float x;
	public float y;
	public float z;

	public Vector3(float x,float y,float z){
		this.x=x;
		this.y=y;
		this.z=z;
	}

	public static float Distance(Vector3 a,Vector3 b){
		return (float)System.Math.Sqrt((a.x-b.x)*(a.x-b.x)+(a.y-b.y)*(a.y-b.y)+(a.z-b.z)*(a.z-b.z));
	}

	public static Vector3 Lerp(Vector3 a,Vector3 b,float t){
		return new Vector3(a.x*(1-t)+b.x*t,a.y*(1-t)+b.y*t,a.z*(1-t)+b.z*t);
	}

	public override string ToString(){ return "("+x.ToString("0.0")+", "+y.ToString("0.0")+", "+z.ToString("0.0")+")"; }
}

public struct Color {
	public float r;
	public float g;
	public float b;
	public float a;

	public Color(float r,float g,float b,float a){
		this.r=r;
		this.g=g;
		this.b=b;
		this.a=a;
	}
}

public enum SystemLanguage {
	English
}

public static class Random {
	static System.Random random=new System.Random();

	public static int seed { set { random=new System.Random(value); } }

	public static float Range(float min,float max){ return min+(float)random.NextDouble()*(max-min); }

	public static int Range(int min,int max){ return random.Next(min,max); }
}

public static class Mathf {
	public static float Floor(float f){ return (float)System.Math.Floor(f); }

	public static float Abs(float f){ return System.Math.Abs(f); }
}

public static class Debug {
	public static bool isDebugBuild=true;

	public static void Log(object message){ System.Console.WriteLine(message); }

	public static void LogWarning(object message){ Log("Warning: "+message); }
}

public static class Time {
	public static float time;
	public static float deltaTime;
}

public static class Screen {
	/// <summary>
	/// Fixed unless the host changes it; Unity reports the real screen size.
	/// </summary>
	public static int width=960;
	public static int height=640;
}

public static class Application {
	public static string loadedLevelName;

	// Unloads all that DontDestroyOnLoad doesn't keep, then builds the scene through the host's loader.
	public static void LoadLevel(string name){
		foreach(GameObject go in Engine.objects.ToArray()){
			if(!go.kept && go.transform.parent==null){
				go.destroy();
			}
		}
		loadedLevelName=name;
		Engine.loading=true;
		Engine.loader(name);
		Engine.loading=false;
		foreach(GameObject go in Engine.objects.ToArray()){
			go.awake();
		}
	}

	/// <summary>
	/// Only logs the address; Unity opens it.
	/// </summary>
	public static void OpenURL(string url){ Debug.Log("OpenURL "+url); }
}

public static class Engine {
	public class Timer {
		public MonoBehaviour owner;
		public string method;
		public IEnumerator routine;
		public float due;
		public float repeat;
	}

	public static List<GameObject> objects=new List<GameObject>();
	public static System.Action<string> loader;
	internal static List<Timer> timers=new List<Timer>();
	internal static bool loading;

	// Plays one frame: Start before a behaviour's first Update, Update for the active enabled ones, then
	// the due Invoke timers and coroutines.
	public static void frame(float seconds){
		Time.deltaTime=seconds;
		Time.time+=seconds;
		foreach(GameObject go in objects.ToArray()){
			foreach(Component c in go.components.ToArray()){
				MonoBehaviour b=c as MonoBehaviour;
				if(b!=null && b.enabled && go.activeInHierarchy && objects.Contains(go)){
					if(!b.started){
						b.started=true;
						b.send("Start");
					}
					b.send("Update");
				}
			}
		}
		foreach(Timer t in timers.ToArray()){
			if(t.due<=Time.time && timers.Contains(t)){
				if(t.routine!=null){
					step(t);
				}else{
					t.due+=t.repeat;
					if(t.repeat<=0){
						timers.Remove(t);
					}
					t.owner.send(t.method);
				}
			}
		}
	}

	internal static void step(Timer t){
		timers.Remove(t);
		if(t.routine.MoveNext()){
			WaitForSeconds w=t.routine.Current as WaitForSeconds;
			t.due=Time.time+(w!=null?w.seconds:0);
			timers.Add(t);
		}
	}

	// Unloads everything, the kept objects too, so that a new run starts clean.
	public static void reset(){
		foreach(GameObject go in objects.ToArray()){
			if(go.transform.parent==null){
				go.destroy();
			}
		}
		timers.Clear();
	}
}

}
