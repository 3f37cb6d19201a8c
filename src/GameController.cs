using UnityEngine;

/// <summary>
/// Singleton that keeps the level and experience, and joins the player to the creatures: a click
/// attacks a creature, or eats it once it has fainted.
/// </summary>
public class GameController : MonoBehaviour {
	public static System.Action<int> OnLevelUp;

	/// <summary>
	/// Experience needed to reach each level, indexed by level; levels run from 1 to Length-1.
	/// </summary>
	public int[] lvRequeirement;

	public CreaturesResponseController player;

	static int currentLv;
	static int exp;

	CreaturesResponseController absorbingTarget;

	static GameController _Instance;

	void Awake(){
		_Instance=this;

		currentLv=1;
		exp=0;

		addListener();
	}

	void OnDestroy(){
		removeListener();
	}

	public static GameController GetInstance(){
		return _Instance;
	}

	public static int GetCurrentLv(){
		return currentLv;
	}

	public static void AddExp(){
		exp++;

		if(currentLv<_Instance.lvRequeirement.Length-1 && exp>=_Instance.lvRequeirement[currentLv+1]){
			currentLv++;

			if(OnLevelUp!=null){
				OnLevelUp(currentLv);
			}
		}
	}

	void addListener(){
		CreaturesResponseController.OnClickedTarget+=onClickedTarget;
		CreaturesResponseController.OnFinishAbsorb+=onFinishAbsorb;
	}

	void removeListener(){
		CreaturesResponseController.OnClickedTarget-=onClickedTarget;
		CreaturesResponseController.OnFinishAbsorb-=onFinishAbsorb;
	}

	void onClickedTarget(CreaturesResponseController crc){
		if(crc==player || player.isInAbsorbing()){
			return;
		}

		if(crc.getCurrentAnimationType()==CreatureAnimationType.Die){
			absorbingTarget=crc;
			player.absorbTarget(crc.transform.localPosition);
		}else{
			player.attTarget(crc.transform.localPosition);
			crc.attByPlayer(player.transform.localPosition);
		}
	}

	void onFinishAbsorb(){
		absorbingTarget.deactiveCreature();
		CreatureGenerator.GetInstance().restoreCreature(absorbingTarget.gameObject);

		player.playIdle();
	}
}
