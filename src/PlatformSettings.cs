using UnityEngine;

/// <summary>
/// Settings of the first scene, kept alive for the game: the debug flag and the ids of each platform.
/// </summary>
public class PlatformSettings : MonoBehaviour {

	public bool _isDebug;

	public PlatformInfo iOSInfo;
	public PlatformInfo androidInfo;

	static PlatformSettings _Instance;

	void Awake(){
		_Instance=this;
	}

	public static PlatformSettings GetInstance(){
		return _Instance;
	}

	public static PlatformInfo currentPlatform{
		get{
			return GetCurrentPlatformInfo();
		}
	}

	public static PlatformInfo GetCurrentPlatformInfo(){
#if UNITY_ANDROID
		return _Instance.androidInfo;
#else
		return _Instance.iOSInfo;
#endif
	}
}
