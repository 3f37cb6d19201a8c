/*
 * Drives one creature sprite, either the player or another creature. It picks the atlas for the
 * current level, builds animation frame names from the project title, level and action, and moves
 * the object with a TweenPosition. Wandering runs through randomAnimation, which picks idle or
 * walk, and finishTransition continues that loop after a walk or a hit. Attacks, absorbs and
 * activation cancel pending idle/random invokes first. Static events report clicks and finished
 * absorbs. Level-up events swap atlases, and the player's sprite stays hidden until the level-up
 * view finishes tweening.
 */
using UnityEngine;
using System.Collections;

public class CreaturesResponseController : MonoBehaviour {
	/// <summary>
	/// Static and shared by every instance, so a subscriber receives clicks and absorb completions
	/// from all creatures.
	/// </summary>
	public static System.Action<CreaturesResponseController> OnClickedTarget;
	public static System.Action OnFinishAbsorb;

	public CreatureType currentCreatureType;
	
	public UISpriteAnimation uisa_root;
	public UISprite uis_root;
	
	public TweenPosition tp_root;
	
	/// <summary>
	/// Used both as an index into atlas and in frame names, so atlas needs an entry for every
	/// reachable level.
	/// </summary>
	public int currentLv=0;

	string creatureName;

	CreatureAnimationType currentAnimation;
	
	public Vector3 minV;
	public Vector3 maxV;

	bool _isInAbsorbMode;
	
	public UIAtlas[] atlas;
	
	/// <summary>
	/// Seconds spent in the death animation before playIdle resumes the creature.
	/// </summary>
	float faintTimeLength=30;

	public float attTiming=0.25f;

	public void setAsPlayer(){
		updateLv();
		uis_root.atlas=atlas[currentLv];
	}


	void updateLv(){
		currentLv=GameController.GetCurrentLv();
	}

	
	void Awake () {
		// Awake runs before Start, so creatureName is set before any playAnimation call builds a
		// frame name.
		creatureName=SwitchProjectController.GetInstance().getProjectTitle(PlatformSettings.currentPlatform.bundleID);
	}
	
	void Start () {
		// The player starts wandering at once. Other creatures only take the level's atlas and
		// wait for activeCreature.
		if(currentCreatureType==CreatureType.Player){
			setAsPlayer();
			
			walkToNextTarget();
		}else{
			uis_root.atlas=atlas[GameController.GetCurrentLv()];
		}

		addListener();
	}
	
	void addListener(){
		GameController.OnLevelUp+=onLevelUp;
		
		if(currentCreatureType==CreatureType.Player){
			// Only the player subscribes here. removeListener checks the same condition, so
			// currentCreatureType must not change between the two calls.
			LevelUpViewController.OnFinishTweening+=onFinishTweening;
		}
	}
	
	void removeListener(){
		GameController.OnLevelUp-=onLevelUp;
		
		if(currentCreatureType==CreatureType.Player){
			LevelUpViewController.OnFinishTweening-=onFinishTweening;
		}
	}

	void OnDestroy(){
		removeListener();
	}
	
	void onLevelUp(int lv){
		if(currentCreatureType==CreatureType.Player){
			setAsPlayer();
			
			// The player's sprite stays hidden until onFinishTweening re-enables it 0.2 seconds
			// after the level-up view ends.
			uis_root.enabled=false;
		}else{
			updateLv();
			// The atlas uses the event's lv, while currentLv is read from GameController. Frame
			// names and atlas match only when both give the same level.
			uis_root.atlas=atlas[lv];
		}
		

	}

	void onFinishTweening(){
		StartCoroutine(enableRoot(0.2f));
	}
	
	IEnumerator enableRoot(float f){
		yield return new WaitForSeconds(f);

		uis_root.enabled=true;
	}
	
	public void playAnimation(CreatureAnimationType cat){
		// Restarts the frame sequence so the new animation begins from its first frame.
		uisa_root.Reset();
		
		currentAnimation=cat;
		
		string animationName=string.Empty;
		
		switch(cat){
		case CreatureAnimationType.Die:
			animationName="dead";
			uisa_root.loop=false;
			uisa_root.framesPerSecond=5;
			break;
		case CreatureAnimationType.Eat:
			animationName="eat";
			
			// Set only here and cleared only by finishAbsorb, so isInAbsorbing stays true until
			// that invoke runs.
			_isInAbsorbMode=true;

			uisa_root.loop=false;
			uisa_root.framesPerSecond=1;
			break;
		case CreatureAnimationType.Hit:
			animationName="att";
			
			uisa_root.loop=false;
			uisa_root.framesPerSecond=2;
			break;
		case CreatureAnimationType.Idle:
			animationName="idle";
			
			uisa_root.loop=true;
			uisa_root.framesPerSecond=1;
			break;
		case CreatureAnimationType.Walk:
			animationName="walk";
			
			uisa_root.loop=true;
			uisa_root.framesPerSecond=3;
			break;
		}
		
		// For example, name "abc" at level 2 walking gives prefix "abc_2_walk_" with first frame
		// "abc_2_walk_0".
		string resource=creatureName+"_"+currentLv+"_"+animationName+"_";
		uis_root.spriteName=resource+"0";
		uis_root.MakePixelPerfect();
		uisa_root.namePrefix=resource;
	}

	public Vector3 getNextPosition(){
		return new Vector3(Random.Range(minV.x,maxV.x),
						   Random.Range(minV.y,maxV.y),
						   Random.Range(minV.z,maxV.z));
	}

	void Update () {
		float y= gameObject.transform.localPosition.y;
		// Sorts by height: y=50 with maxV.y=100 gives depth -50, and y=-50 with minV.y=-100 gives
		// 50. Lower creatures therefore draw with higher depth, and the player's +1 puts it above
		// a creature at the same height.
		int depth=(int)Mathf.Floor(y>0?y/maxV.y*-100:Mathf.Abs(y)/Mathf.Abs(minV.y)*100);
		uis_root.depth=currentCreatureType==CreatureType.Player?depth+1:depth;

	}

	public void finishTransition(){
		// Eat is handled by the finishAbsorb invoke, not here. Hit resumes wandering after 0.5
		// seconds, Walk resumes at once, and Die and Idle fall through unchanged.
		switch(currentAnimation){
			case CreatureAnimationType.Eat:
			
			break;
			
		case CreatureAnimationType.Hit:
			Invoke("randomAnimation",0.5f);
			break;
			
		case CreatureAnimationType.Walk:
			randomAnimation();
			break;
		}
	}


	public void walkToNextTarget(){
		Vector3 toV=getNextPosition();

		Vector3 ls=gameObject.transform.localScale;

		float distance=Vector3.Distance(gameObject.transform.localPosition,toV);
	
		playAnimation(CreatureAnimationType.Walk);
		tp_root.from=gameObject.transform.localPosition;
		tp_root.to=toV;
		// Duration grows with distance: a 100-unit walk takes 5 seconds.
		tp_root.duration=0.05f*distance;
		tp_root.Reset();
		tp_root.Play(true);

		// Flips the x scale so the sprite faces the direction of travel. Art drawn facing left is
		// negated when moving right, and the reverse for right-facing art.
		if(gameObject.transform.localPosition.x<toV.x){
			if(SwitchProjectController.GetInstance().getCreatureSourceFacing()==CreatureFacing.Left){
				gameObject.transform.localScale=new Vector3(-Mathf.Abs(ls.x),ls.y,ls.z);
			}else{
				gameObject.transform.localScale=new Vector3(Mathf.Abs(ls.x),ls.y,ls.z);
			}
		}else{
			if(SwitchProjectController.GetInstance().getCreatureSourceFacing()==CreatureFacing.Left){
				gameObject.transform.localScale=new Vector3(Mathf.Abs(ls.x),ls.y,ls.z);
			}else{
				gameObject.transform.localScale=new Vector3(-Mathf.Abs(ls.x),ls.y,ls.z);
			}
		}
	}

	public void attTarget(Vector3 toTarget){
		stopAllAnimation();
		
		Vector3 ls=gameObject.transform.localScale;

		playAnimation(CreatureAnimationType.Hit);
		tp_root.from=gameObject.transform.localPosition;
		tp_root.to=toTarget;
		tp_root.duration=attTiming;
		tp_root.Reset();
		tp_root.Play(true);

		if(gameObject.transform.localPosition.x<toTarget.x){
			if(SwitchProjectController.GetInstance().getCreatureSourceFacing()==CreatureFacing.Left){
				gameObject.transform.localScale=new Vector3(-Mathf.Abs(ls.x),ls.y,ls.z);
			}else{
				gameObject.transform.localScale=new Vector3(Mathf.Abs(ls.x),ls.y,ls.z);
			}
		}else{
			if(SwitchProjectController.GetInstance().getCreatureSourceFacing()==CreatureFacing.Left){
				gameObject.transform.localScale=new Vector3(Mathf.Abs(ls.x),ls.y,ls.z);
			}else{
				gameObject.transform.localScale=new Vector3(-Mathf.Abs(ls.x),ls.y,ls.z);
			}
		}
	}


	public void attByPlayer(Vector3 playerPosition){
		stopAllAnimation();
		
		Vector3 ls=gameObject.transform.localScale;

		// Stops this creature's own tween. The death animation starts after attTiming, matching
		// the attacker's approach, and idle resumes faintTimeLength later.
		tp_root.enabled=false;

		if(gameObject.transform.localPosition.x<playerPosition.x){
			if(SwitchProjectController.GetInstance().getCreatureSourceFacing()==CreatureFacing.Left){
				gameObject.transform.localScale=new Vector3(-Mathf.Abs(ls.x),ls.y,ls.z);
			}else{
				gameObject.transform.localScale=new Vector3(Mathf.Abs(ls.x),ls.y,ls.z);
			}
		}else{
			if(SwitchProjectController.GetInstance().getCreatureSourceFacing()==CreatureFacing.Left){
				gameObject.transform.localScale=new Vector3(Mathf.Abs(ls.x),ls.y,ls.z);
			}else{
				gameObject.transform.localScale=new Vector3(-Mathf.Abs(ls.x),ls.y,ls.z);
			}
		}
		
		Invoke("playDieAnimation",attTiming);
	}

	public void absorbTarget(Vector3 toTarget){
		stopAllAnimation();
		
		Vector3 ls=gameObject.transform.localScale;

		playAnimation(CreatureAnimationType.Eat);
		tp_root.from=gameObject.transform.localPosition;
		tp_root.to=toTarget;
		tp_root.duration=0.05f;
		tp_root.Reset();
		tp_root.Play(true);

		if(gameObject.transform.localPosition.x<toTarget.x){
			if(SwitchProjectController.GetInstance().getCreatureSourceFacing()==CreatureFacing.Left){
				gameObject.transform.localScale=new Vector3(-Mathf.Abs(ls.x),ls.y,ls.z);
			}else{
				gameObject.transform.localScale=new Vector3(Mathf.Abs(ls.x),ls.y,ls.z);
			}
		}else{
			if(SwitchProjectController.GetInstance().getCreatureSourceFacing()==CreatureFacing.Left){
				gameObject.transform.localScale=new Vector3(Mathf.Abs(ls.x),ls.y,ls.z);
			}else{
				gameObject.transform.localScale=new Vector3(-Mathf.Abs(ls.x),ls.y,ls.z);
			}
		}

		// After 0.75 seconds finishAbsorb clears the absorb flag, adds experience and raises
		// OnFinishAbsorb.
		Invoke("finishAbsorb",0.75f);
	}

	void finishAbsorb(){
		_isInAbsorbMode=false;

		GameController.AddExp();

		if(OnFinishAbsorb!=null){
			OnFinishAbsorb();
		}

	}
	
	void playDieAnimation(){
		playAnimation(CreatureAnimationType.Die);
		Invoke("playIdle",faintTimeLength);
	}
	
	public void playIdle(){
		playAnimation(CreatureAnimationType.Idle);
		
		Invoke("randomAnimation",1);
	}

	public void randomAnimation(){
		// The integer Random.Range excludes its upper bound, so this yields 0 or 1, giving an even
		// split between idle and walk.
		if(Random.Range(0,2)==0){
			playIdle();
		}else{
			walkToNextTarget();
		}
	}
	
	public void clicked(){
		if(OnClickedTarget!=null){
			OnClickedTarget(this);
		}
	}
	
	public void activeCreature(){
		// stopAllAnimation cancels only the randomAnimation and playIdle invokes and the tween. A
		// pending playDieAnimation or finishAbsorb still runs.
		stopAllAnimation();
		updateLv();
		
		gameObject.SetActiveRecursively(true);
		
		playIdle();
	}
	
	public void deactiveCreature(){
		stopAllAnimation();
		
		gameObject.SetActiveRecursively(false);
		
		// Leaves the sprite on idle frame 0 for the level the creature had while active.
		uis_root.spriteName=creatureName+"_"+currentLv+"_idle_0";
	}

	public void stopAllAnimation(){
		CancelInvoke("randomAnimation");
		
		CancelInvoke("playIdle");
		
		tp_root.enabled=false;
	}
	
	public CreatureAnimationType getCurrentAnimationType(){
		return currentAnimation;
	}

	public bool isInAbsorbing(){
		return _isInAbsorbMode;
	}
}
