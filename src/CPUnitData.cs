using UnityEngine;

/// <summary>
/// One app in the cross-promotion list: how it is shown, how it is opened, and where its images are.
/// </summary>
[System.Serializable]
public class CPUnitData
{
	public CPType cpType;
	public string urlScheme;
	public string imageURL;
	public string imageHDURL;
	public string storeURL;
}
