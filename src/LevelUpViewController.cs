using UnityEngine;

/// <summary>
/// Shows the level-up view while its tween plays, then hides it and raises OnFinishTweening.
/// </summary>
public class LevelUpViewController : MonoBehaviour {
	public static System.Action OnFinishTweening;

	public GameObject go_root;
	public TweenScale ts_root;

	void Awake(){
		GameController.OnLevelUp+=onLevelUp;
	}

	void OnDestroy(){
		GameController.OnLevelUp-=onLevelUp;
	}

	void onLevelUp(int lv){
		go_root.SetActiveRecursively(true);

		ts_root.Reset();
		ts_root.Play(true);
	}

	/// <summary>
	/// Called by ts_root when it is done.
	/// </summary>
	void finishTweening(){
		go_root.SetActiveRecursively(false);

		if(OnFinishTweening!=null){
			OnFinishTweening();
		}
	}
}
