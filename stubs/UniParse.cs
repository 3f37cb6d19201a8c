// Stand-in for UniParse, the client of the Parse back end: it keeps and logs what init is given and
// talks to no server.
using UnityEngine;

public class UniParse {
	public static UniParse Instance=new UniParse();
	public string appID;
	public string restAPIKey;

	public void init(string appID,string restAPIKey){
		this.appID=appID;
		this.restAPIKey=restAPIKey;
		Debug.Log("UniParse init "+appID);
	}
}
