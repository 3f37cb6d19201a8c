using UnityEngine;

/// <summary>
/// One code base builds several projects; each bundle id names its project.
/// </summary>
public class SwitchProjectController : MonoBehaviour {

	public ProjectProfile[] projects;

	static SwitchProjectController _Instance;

	void Awake(){
		_Instance=this;
	}

	public static SwitchProjectController GetInstance(){
		return _Instance;
	}

	ProjectProfile getProject(string bundleID){
		foreach(ProjectProfile pp in projects){
			if(pp.bundleID==bundleID){
				return pp;
			}
		}

		return null;
	}

	public string getProjectTitle(string bundleID){
		return getProject(bundleID).title;
	}

	public CreatureFacing getCreatureSourceFacing(){
		return getProject(PlatformSettings.currentPlatform.bundleID).creatureSourceFacing;
	}
}
