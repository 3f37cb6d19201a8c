using UnityEngine;

/// <summary>
/// Localization keys of one level's creature description.
/// </summary>
[System.Serializable]
public class CreatureInfo
{
	public string desc;
	public string hobby;
	public string height;
}
