/*
 * Keeps a pool of inactive creature objects and spawns one on a repeating timer. Each spawn
 * activates the head of the pool, places it at a random local position inside the box minV..maxV,
 * and moves it into genedCreature. restoreCreature and restoreAll move objects back into the pool
 * so they can be spawned again. Awake keeps a single instance, which GetInstance returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreatureGenerator : MonoBehaviour {

	public Vector3 minV;
	public Vector3 maxV;
	public List<GameObject> creature;
	public List<GameObject> genedCreature;
	public float genCreaturePerSeconds=1;
	
	static CreatureGenerator _Instance;

	void Awake(){
		if(FindObjectsOfType(typeof(CreatureGenerator)).Length>1){
			Debug.LogWarning("More than 1 CreatureGenerator. Destroy");
			DestroyImmediate(this.gameObject);
			return;
		}
		_Instance=this;

		if(PlatformSettings.GetInstance()._isDebug && Debug.isDebugBuild){
			genCreaturePerSeconds=1;
		}
	}

	public static CreatureGenerator GetInstance(){
		return _Instance;
	}

	void Start(){
		// The first spawn comes after genCreaturePerSeconds seconds and then repeats at that
		// interval. Changing the field after Start does not change this schedule.
		InvokeRepeating("genCreature",genCreaturePerSeconds,genCreaturePerSeconds);
	}

	public void genCreature(){
		// An empty pool makes the tick do nothing, so the timer keeps running harmlessly until
		// restoreCreature refills it.
		if(creature.Count<=0){
			return;
		}

		CreaturesResponseController crc=creature[0].GetComponent<CreaturesResponseController>();
		crc.activeCreature();
		creature[0].transform.localPosition=genPosition();

		// The object is still removed from the pool below even when it was already listed as
		// spawned.
		if(!genedCreature.Contains(creature[0])){
			genedCreature.Add(creature[0]);
		}else{
			Debug.Log("Double gened creature");
		}

		creature.RemoveAt(0);
	}

	/// <summary>
	/// Each axis is drawn independently with the float Random.Range, so minV and maxV bound a box.
	/// </summary>
	public Vector3 genPosition(){
		return new Vector3(Random.Range(minV.x,maxV.x),
						   Random.Range(minV.y,maxV.y),
						   Random.Range(minV.z,maxV.z));
	}

	public void restoreCreature(GameObject go){
		if(!creature.Contains(go)){
			creature.Add(go);
		}else{
			Debug.Log("Double creature");
		}

		genedCreature.Remove(go);
	}

	public void restoreAll(){
		// Iterates backwards so RemoveAt(i) never shifts an entry that is still to be visited.
		for(int i=genedCreature.Count-1;i>=0;--i){
			genedCreature[i].SetActiveRecursively(false);
			
			creature.Add(genedCreature[i]);
			genedCreature.RemoveAt(i);
		}
	}
}
