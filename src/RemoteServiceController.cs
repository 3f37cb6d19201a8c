using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton kept alive from the first scene: downloads the group's cross-promotion list for CPController.
/// </summary>
public class RemoteServiceController : MonoBehaviour {

	/// <summary>
	/// Address of a group's list, {0} standing for the group; one app a line:
	/// cpType,urlScheme,imageURL,imageHDURL,storeURL.
	/// </summary>
	public string cpConfigURL;

	string crossPromotionGroup;

	static RemoteServiceController _Instance;

	void Awake(){
		_Instance=this;
	}

	public static RemoteServiceController GetInstance(){
		return _Instance;
	}

	public void init(string group){
		crossPromotionGroup=group;
	}

	public static void GetRemoteCPConfig(){
		_Instance.StartCoroutine(_Instance.fetchCPConfig());
	}

	IEnumerator fetchCPConfig(){
		WWW www=new WWW(string.Format(cpConfigURL,crossPromotionGroup));
		yield return www;

		if(www.error!=null){
			Debug.LogWarning("Cross-promotion list: "+www.error);
			yield break;
		}

		List<CPUnitData> list=new List<CPUnitData>();

		foreach(string line in www.text.Split('\n')){
			string[] fields=line.Trim().Split(',');

			// Blank lines hold no app.
			if(fields.Length<5){
				continue;
			}

			CPUnitData cpu=new CPUnitData();
			cpu.cpType=(CPType)System.Enum.Parse(typeof(CPType),fields[0]);
			cpu.urlScheme=fields[1];
			cpu.imageURL=fields[2];
			cpu.imageHDURL=fields[3];
			cpu.storeURL=fields[4];
			list.Add(cpu);
		}

		CPController.GetInstance().cpUnitData=list;
	}
}
