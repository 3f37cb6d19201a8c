// Stand-in for the ChartBoost ad service: it keeps and logs what init is given and shows no ads.
using UnityEngine;

public static class ChartBoostController {
	public static string appID;
	public static string appSignature;

	public static void init(string appID,string appSignature,bool b){
		ChartBoostController.appID=appID;
		ChartBoostController.appSignature=appSignature;
		Debug.Log("ChartBoost init "+appID);
	}
}
