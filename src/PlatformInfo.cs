/*
 * One platform's bundle id, service ids and cross-promotion group, kept in PlatformSettings.
 */
using UnityEngine;

[System.Serializable]
public class PlatformInfo
{
	public string bundleID;
	public string parseAPPID;
	public string parseRestAPIID;
	public string ChartBoostID;
	public string ChartBoostSignature;
	public string crossPromotionGroup;
}
