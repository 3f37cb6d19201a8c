using UnityEngine;

/// <summary>
/// One project built from this code base: its title names its game scene and prefixes its creatures'
/// sprite names.
/// </summary>
[System.Serializable]
public class ProjectProfile
{
	public string bundleID;
	public string title;
	public CreatureFacing creatureSourceFacing;
}
