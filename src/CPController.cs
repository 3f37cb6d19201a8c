using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton kept alive from the first scene: holds the cross-promotion list and fetches its images.
/// </summary>
public class CPController : MonoBehaviour {
	public static System.Action<CPUnitData,Texture2D,bool> OnImageFetched;

	public List<CPUnitData> cpUnitData=new List<CPUnitData>();

	string crossPromotionGroup;

	static CPController _Instance;

	void Awake(){
		_Instance=this;
	}

	public static CPController GetInstance(){
		return _Instance;
	}

	public void init(string group){
		crossPromotionGroup=group;
	}

	public IEnumerator fetchImage(CPUnitData cpu,bool hd){
		WWW www=new WWW(hd?cpu.imageHDURL:cpu.imageURL);
		yield return www;

		if(www.error!=null){
			Debug.LogWarning("Cross-promotion image of "+crossPromotionGroup+": "+www.error);
			yield break;
		}

		if(OnImageFetched!=null){
			OnImageFetched(cpu,www.texture,hd);
		}
	}

	/// <summary>
	/// Screens at least 1024 wide get the HD images.
	/// </summary>
	public bool shouldUseHDSize(){
		return Screen.width>=1024;
	}

	public bool isAppInstalled(string urlScheme){
		return InstalledApps.schemes.Contains(urlScheme);
	}
}
