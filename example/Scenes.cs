// The scenes that the engine would load, each built and wired as the scene would be: the first scene
// (the settings kept alive, InitializationController) and a project's game scene. Art is blank.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Each wait advances time in steps of this length, so 0.3 s plays 6 frames.
	/// </summary>
	public const float frameLength=0.05f;

	public static void start(){
		// Clears every object, the kept settings too, and all timers, so each run or test starts
		// from nothing.
		Engine.reset();
		// A fixed seed gives the same random positions and choices on every run, and the tests
		// rely on that.
		Random.seed=1;
		// The relative data paths below are read from the program's own folder, whatever directory
		// it was started from.
		System.IO.Directory.SetCurrentDirectory(System.AppContext.BaseDirectory);
		Localization.instance=new Localization("data/English.txt");
		// Only the fish app's scheme counts as installed on this pretend phone.
		InstalledApps.schemes=new List<string>{"fishapp://"};
		// LoadLevel builds each scene through this loader, so it must be set before the first
		// LoadLevel.
		Engine.loader=load;
		Application.LoadLevel("Init");
	}

	/// <summary>
	/// Seconds are rounded to whole frames: 1.9 s gives 38 frames, and a wait under half a frame
	/// plays none.
	/// </summary>
	public static void wait(float seconds){
		for(int i=0;i<System.Math.Round(seconds/frameLength);++i){
			Engine.frame(frameLength);
		}
	}

	// Clicks an active object whose collider, where it has one, is enabled.
	public static bool click(string name){
		GameObject go=find(name);
		// A name that matches no object gives null from find and is refused here, as is an object
		// that is inactive or whose collider is disabled; the info buttons have no collider and
		// are therefore always clickable while shown.
		if(go==null || !go.activeInHierarchy || (go.GetComponent<Collider>()!=null && !go.GetComponent<Collider>().enabled)){
			return false;
		}
		// Calls OnClick on each component of the object that has such a method.
		go.SendMessage("OnClick");
		return true;
	}

	public static GameObject find(string name){
		// Objects are searched in creation order, so the earliest object with a repeated name is
		// the one found.
		return Engine.objects.Find(go=>go.name==name);
	}

	static void load(string scene){
		// Any scene other than Init is a project's game scene, named by the project's title.
		if(scene=="Init"){
			first();
		}else{
			game(scene);
		}
	}

	/// <summary>
	/// PlatformSettings returns the iOS ids on every build but Android, so this host runs with the
	/// birds ids, and the tests expect the Birds scene.
	/// </summary>
	static void first(){
		GameObject settings=new GameObject("Settings");
		PlatformSettings ps=settings.AddComponent<PlatformSettings>();
		ps.iOSInfo=new PlatformInfo{bundleID="com.example.birds",parseAPPID="birdsParseApp",parseRestAPIID="birdsParseRest",
			ChartBoostID="birdsChartBoost",ChartBoostSignature="birdsSignature",crossPromotionGroup="birds"};
		ps.androidInfo=new PlatformInfo{bundleID="com.example.fish",parseAPPID="fishParseApp",parseRestAPIID="fishParseRest",
			ChartBoostID="fishChartBoost",ChartBoostSignature="fishSignature",crossPromotionGroup="fish"};
		// Projects are matched by bundle id against the ids above; the birds art faces left and
		// the fish art faces right.
		settings.AddComponent<SwitchProjectController>().projects=new ProjectProfile[]{
			new ProjectProfile{bundleID="com.example.fish",title="Fish",creatureSourceFacing=CreatureFacing.Right},
			new ProjectProfile{bundleID="com.example.birds",title="Birds",creatureSourceFacing=CreatureFacing.Left}};
		settings.AddComponent<CPController>();
		// The group given to RemoteServiceController.init replaces {0}, so the list is read from
		// data/cp-GROUP.txt.
		settings.AddComponent<RemoteServiceController>().cpConfigURL="data/cp-{0}.txt";
		settings.AddComponent<DontDestoryObj>();
		// Components awake in creation order once the scene is built, so the settings' singletons
		// are set before InitializationController wakes.
		new GameObject("Init").AddComponent<InitializationController>();
	}

	static void game(string title){
		// One atlas for each entry of lvRequeirement, so the atlas index matches the level.
		UIAtlas[] atlas=new UIAtlas[4];
		for(int i=0;i<atlas.Length;++i){
			atlas[i]=new UIAtlas{name=title+"Atlas"+i};
		}

		GameController gc=new GameObject("GameController").AddComponent<GameController>();
		// Level 2 needs 2 experience and level 3 needs 4; AddExp reads only the next level's
		// entry, so indexes 0 and 1 are never read.
		gc.lvRequeirement=new int[]{0,0,2,4};
		gc.player=creature("Player",CreatureType.Player,atlas);

		GameObject levelUp=new GameObject("LevelUpView");
		LevelUpViewController luvc=levelUp.AddComponent<LevelUpViewController>();
		// The label itself is the view that appears on a level-up, scaling up from nothing to full
		// size.
		luvc.go_root=label("LevelUp",levelUp,"Level up!").gameObject;
		luvc.ts_root=luvc.go_root.AddComponent<TweenScale>();
		luvc.ts_root.from=new Vector3(0,0,1);
		luvc.ts_root.to=new Vector3(1,1,1);
		// When done, the tween calls finishTweening on this object, which hides the label again.
		luvc.ts_root.eventReceiver=levelUp;
		luvc.ts_root.callWhenFinished="finishTweening";
		// Stays hidden until GameController raises OnLevelUp.
		luvc.go_root.SetActive(false);

		CreatureGenerator cg=new GameObject("CreatureGenerator").AddComponent<CreatureGenerator>();
		cg.minV=new Vector3(-200,-150,0);
		cg.maxV=new Vector3(200,150,0);
		cg.genCreaturePerSeconds=2;
		cg.creature=new List<GameObject>();
		cg.genedCreature=new List<GameObject>();
		// Five inactive creatures form the pool that the generator spawns from and takes creatures
		// back into.
		for(int i=1;i<=5;++i){
			GameObject go=creature("Creature"+i,CreatureType.Creature,atlas).gameObject;
			go.SetActive(false);
			cg.creature.Add(go);
		}

		GameObject info=new GameObject("CreatureInfo");
		CreatureInfoViewController civc=info.AddComponent<CreatureInfoViewController>();
		civc.as_root=info.AddComponent<AudioSource>();
		civc.creatureType=title;
		// Index i holds level i's info; the loop starts at 1, so index 0 stays null because levels
		// start at 1.
		civc.creatureInfo=new CreatureInfo[atlas.Length];
		for(int i=1;i<atlas.Length;++i){
			civc.creatureInfo[i]=new CreatureInfo{desc="desc_"+i,hobby="hobby_"+i,height="height_"+i};
		}
		GameObject root=civc.go_root=child("InfoView",info);
		civc.uis_CreatureIcon=child("Icon",root).AddComponent<UISprite>();
		civc.uiLabel_desc=label("Desc",root,"");
		civc.uiLabel_hobby=label("Hobby",root,"");
		civc.uiLabel_height=label("Height",root,"");
		civc.uiLabel_Lv=label("Lv",root,"");
		civc.uiLabel_currentLv=label("CurrentLv",root,"Your level");
		civc.nextPageBtm=infoBtn("Next",root,civc,CreatureInfoBtnType.Next);
		civc.previousPageBtn=infoBtn("Previous",root,civc,CreatureInfoBtnType.Previous);
		// Close needs no field, since the button calls the view through its own reference.
		infoBtn("Close",root,civc,CreatureInfoBtnType.Close);
		// Hidden until showPage(true) opens the view.
		root.SetActive(false);

		GameObject cp=new GameObject("CrossPromotion");
		CrossPromotionViewController cpvc=cp.AddComponent<CrossPromotionViewController>();
		root=cpvc.go_root=child("CPView",cp);
		Material material=new Material();
		// The icon shows this texture until the app's image has been fetched.
		Texture2D loading=new Texture2D{name="loading"};
		cpvc.genericBtns=new CrossPromotionGenericBtn[2];
		// Two buttons per page, so each page shows two entries of the list.
		for(int i=0;i<cpvc.genericBtns.Length;++i){
			GameObject go=child("CP"+(i+1),root);
			CrossPromotionGenericBtn b=cpvc.genericBtns[i]=go.AddComponent<CrossPromotionGenericBtn>();
			b.crossPromotionViewController=cpvc;
			b.material=material;
			b.t_loadingIcon=loading;
			b.uit_icon=go.AddComponent<UITexture>();
			b.uit_icon.material=new Material();
			b.uis_installedIcon=child("Installed"+(i+1),go).AddComponent<UISprite>();
			b.uis_installedIcon.spriteName="installed";
			// Scenes.click checks this collider, so it decides whether a switched-off app button
			// can be clicked.
			go.AddComponent<Collider>();
		}
		cpvc.nextPageBtn=cpBtn("CPNext",root,cpvc,CrossPromotionViewBtnType.Next);
		cpvc.previousPageBtn=cpBtn("CPPrevious",root,cpvc,CrossPromotionViewBtnType.Previous);
		cpBtn("CPClose",root,cpvc,CrossPromotionViewBtnType.Close);
		root.SetActive(false);
	}

	static GameObject child(string name,GameObject parent){
		GameObject go=new GameObject(name);
		// Parenting makes the child inactive whenever its parent is, and lets SetActiveRecursively
		// reach it.
		go.transform.parent=parent.transform;
		return go;
	}

	static UILabel label(string name,GameObject parent,string text){
		UILabel l=child(name,parent).AddComponent<UILabel>();
		l.text=text;
		return l;
	}

	static CreaturesResponseController creature(string name,CreatureType type,UIAtlas[] atlas){
		GameObject go=new GameObject(name);
		CreaturesResponseController crc=go.AddComponent<CreaturesResponseController>();
		crc.currentCreatureType=type;
		crc.atlas=atlas;
		// Walk bounds are the same as the generator's spawn area, ±200 by ±150.
		crc.minV=new Vector3(-200,-150,0);
		crc.maxV=new Vector3(200,150,0);
		crc.uis_root=go.AddComponent<UISprite>();
		crc.uisa_root=go.AddComponent<UISpriteAnimation>();
		crc.tp_root=go.AddComponent<TweenPosition>();
		// Disabled, so the creature stands still until it is sent walking.
		crc.tp_root.enabled=false;
		crc.tp_root.eventReceiver=go;
		crc.tp_root.callWhenFinished="finishTransition";
		// A click reaches NGUI's UIButtonMessage, which calls clicked on the creature's own
		// object.
		UIButtonMessage message=go.AddComponent<UIButtonMessage>();
		message.target=go;
		message.functionName="clicked";
		return crc;
	}

	static CreatureInfoBtn infoBtn(string name,GameObject parent,CreatureInfoViewController civc,CreatureInfoBtnType type){
		GameObject go=child(name,parent);
		CreatureInfoBtn b=go.AddComponent<CreatureInfoBtn>();
		b.creatureInfoViewController=civc;
		b.creatureBtnType=type;
		// The sprite is named after the button, and its colour shows whether the button is usable.
		b.uiss_Icon=go.AddComponent<UISlicedSprite>();
		b.uiss_Icon.spriteName=name;
		b.uibs_root=go.AddComponent<UIButtonSound>();
		return b;
	}

	static CrossPromotionViewBtn cpBtn(string name,GameObject parent,CrossPromotionViewController cpvc,CrossPromotionViewBtnType type){
		GameObject go=child(name,parent);
		CrossPromotionViewBtn b=go.AddComponent<CrossPromotionViewBtn>();
		b.crossPromotionViewController=cpvc;
		b.crossPromotionViewBtnType=type;
		// Background and icon are one sprite, so both colour changes land on it; disableColor's
		// red of 0.5 is what Program prints as grey.
		b.uis_bg=b.uis_icon=go.AddComponent<UISprite>();
		b.uis_icon.spriteName=name;
		b.enableColor=new Color(1,1,1,1);
		b.disableColor=new Color(0.5f,0.5f,0.5f,1);
		go.AddComponent<Collider>();
		return b;
	}
}
