/*
 * xUnit tests that drive the example host. Each test starts a fresh run with Scenes.start, moves
 * time on with Scenes.wait and clicks objects by name, then checks the loaded objects. The tests
 * share the engine's static state, singletons and events, so the attribute below runs them one at
 * a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

public class GameTests {
	static CreaturesResponseController player(){
		return GameController.GetInstance().player;
	}

	static CreaturesResponseController spawned(int i){
		// genedCreature keeps spawns in spawn order, so index 0 is the oldest one still out.
		return CreatureGenerator.GetInstance().genedCreature[i].GetComponent<CreaturesResponseController>();
	}

	static T widget<T>(string name) where T : UIWidget {
		return Scenes.find(name).GetComponent<T>();
	}

	[Fact]
	public void startSetsServicesUpAndLoadsTheProjectScene(){
		Scenes.start();
		// One frame lets the first scene hand over to the project scene.
		Scenes.wait(Scenes.frameLength);

		// The birds ids are expected because PlatformSettings gives the iOS ids off Android.
		Assert.Equal("birdsParseRest",UniParse.Instance.restAPIKey);
		Assert.Equal("birdsSignature",ChartBoostController.appSignature);
		Assert.Equal("Birds",Application.loadedLevelName);
		Assert.NotNull(Scenes.find("Settings").GetComponent<RemoteServiceController>());
		// LoadLevel unloads every root that is not kept, so Init is gone while Settings stays.
		Assert.Null(Scenes.find("Init"));
	}

	[Fact]
	public void unloadedObjectsStopListening(){
		Scenes.start();
		Scenes.wait(0.2f);
		// Starting again destroys every object, the kept ones too, and each awoken component gets
		// OnDestroy, so only the second run's listeners should remain on the events.
		Scenes.start();
		Scenes.wait(0.2f);

		System.Delegate[] events={GameController.OnLevelUp,LevelUpViewController.OnFinishTweening,CreaturesResponseController.OnClickedTarget};
		foreach(System.Delegate e in events){
			foreach(System.Delegate d in e.GetInvocationList()){
				Assert.Contains(((Component)d.Target).gameObject,Engine.objects);
			}
		}
	}

	[Fact]
	public void generatorSpawnsFromItsPoolAndTakesCreaturesBack(){
		Scenes.start();
		// 1.9 s is 38 frames, before the first spawn; 0.3 s more, reaching 2.2 s, brings exactly
		// one.
		Scenes.wait(1.9f);
		CreatureGenerator cg=CreatureGenerator.GetInstance();
		Assert.Empty(cg.genedCreature);

		Scenes.wait(0.3f);
		GameObject go=Assert.Single(cg.genedCreature);
		Assert.True(go.activeSelf);
		// The pool of five has given one creature up.
		Assert.Equal(4,cg.creature.Count);
		Assert.InRange(go.transform.localPosition.y,-150,150);

		cg.restoreCreature(go);
		// A creature taken back goes to the end of the pool.
		Assert.Same(go,cg.creature[4]);
		Scenes.wait(4);
		// After more spawns, restoreAll empties the spawned list and leaves the creatures inactive
		// in the pool.
		cg.restoreAll();
		Assert.Empty(cg.genedCreature);
		Assert.False(cg.creature[4].activeSelf);

		new GameObject("SecondGenerator").AddComponent<CreatureGenerator>();
		// A second generator's object must be gone at once, and the first generator stays the
		// instance.
		Assert.Null(Scenes.find("SecondGenerator"));
		Assert.Same(cg,CreatureGenerator.GetInstance());
	}

	[Fact]
	public void debugSettingSpawnsEverySecond(){
		Scenes.start();
		PlatformSettings.GetInstance()._isDebug=true;
		// With the debug flag, 1.2 s already gives one spawn, where without it there is none
		// before 1.9 s.
		Scenes.wait(1.2f);

		Assert.Single(CreatureGenerator.GetInstance().genedCreature);
	}

	[Fact]
	public void creatureIdlesWalksTowardsItsTargetAndSortsByHeight(){
		Scenes.start();
		Scenes.wait(2.2f);
		CreaturesResponseController crc=spawned(0);
		// Sprite names read as title, level, animation and frame.
		Assert.Equal("Birds_1_idle_0",crc.uis_root.spriteName);

		crc.walkToNextTarget();
		Assert.Equal("Birds_1_walk_0",crc.uis_root.spriteName);
		// The birds' art faces left, so walking right flips it.
		Assert.Equal(crc.tp_root.to.x>crc.transform.localPosition.x,crc.transform.localScale.x<0);
		Scenes.wait(crc.tp_root.duration+0.1f);
		// After the tween's length, the creature either idles or has already set off on another
		// walk.
		Assert.True(crc.tp_root.enabled || crc.getCurrentAnimationType()==CreatureAnimationType.Idle);
		// At x -300, left of the area's -200 edge, any target lies to the right.
		crc.transform.localPosition=new Vector3(-300,0,0);
		crc.walkToNextTarget();
		crc.walkToNextTarget();
		Assert.True(crc.transform.localScale.x<0);

		crc.stopAllAnimation();
		player().stopAllAnimation();
		crc.transform.localPosition=player().transform.localPosition=new Vector3(0,-75,0);
		Scenes.wait(Scenes.frameLength);
		Assert.Equal(50,crc.uis_root.depth);
		// At the same height the player is drawn one depth above the creature.
		Assert.Equal(51,player().uis_root.depth);
	}

	[Fact]
	public void playerAttacksThenEatsTheFaintedCreatureAndLevelsUp(){
		Scenes.start();
		Scenes.wait(2.2f);
		CreaturesResponseController crc=spawned(0);

		Assert.True(Scenes.click(crc.gameObject.name));
		// A click on a live creature makes the player attack it, and 0.3 s later the creature
		// shows its fainted frames.
		Assert.Equal("Birds_1_att_0",player().uis_root.spriteName);
		Scenes.wait(0.3f);
		Assert.Equal("Birds_1_dead_0",crc.uis_root.spriteName);
		// Thirty seconds later an uneaten fainted creature is idle again.
		Scenes.wait(30);
		Assert.Equal(CreatureAnimationType.Idle,crc.getCurrentAnimationType());

		// Two meals give 2 experience, lvRequeirement[2], which raises the level to 2.
		for(int meal=1;meal<=2;++meal){
			crc=spawned(0);
			Scenes.click(crc.gameObject.name);
			Scenes.wait(0.3f);
			// A second click on the fainted creature starts eating it.
			Scenes.click(crc.gameObject.name);
			// A click while eating is ignored.
			Scenes.click(spawned(1).gameObject.name);
			Assert.Equal(CreatureAnimationType.Eat,player().getCurrentAnimationType());
			// 0.8 s finishes the meal: the creature is inactive and back in the pool.
			Scenes.wait(0.8f);
			Assert.False(crc.gameObject.activeSelf);
			Assert.Contains(crc.gameObject,CreatureGenerator.GetInstance().creature);
		}

		Assert.Equal(2,GameController.GetCurrentLv());
		Assert.Equal("Birds_2_idle_0",player().uis_root.spriteName);
		// The atlas index follows the level, for the player and for spawns alike.
		Assert.Same(player().atlas[2],player().uis_root.atlas);
		Assert.Same(player().atlas[2],spawned(0).uis_root.atlas);
		// The player's sprite is expected to be hidden while the level-up label shows, and back
		// once the label's tween ends.
		Assert.False(player().uis_root.enabled);
		Assert.True(Scenes.find("LevelUp").activeSelf);

		Scenes.wait(1.3f);
		Assert.False(Scenes.find("LevelUp").activeSelf);
		Assert.True(player().uis_root.enabled);
		spawned(0).playIdle();
		Assert.Equal("Birds_2_idle_0",spawned(0).uis_root.spriteName);
	}

	[Fact]
	public void levelStopsAtTheLastRequirement(){
		Scenes.start();
		Scenes.wait(Scenes.frameLength);
		// Ten points pass 4, the last entry, so the level stops at 3.
		for(int i=0;i<10;++i){
			GameController.AddExp();
		}

		Assert.Equal(3,GameController.GetCurrentLv());
	}

	[Fact]
	public void infoViewPagesFromOneToTheCurrentLevel(){
		Scenes.start();
		Scenes.wait(Scenes.frameLength);
		GameController.AddExp();
		GameController.AddExp();

		CreatureInfoViewController.GetInstance().showPage(true);
		Assert.Equal("Birds_2_info",widget<UISprite>("Icon").spriteName);
		Assert.Equal("A young bird that has learnt to fly.",widget<UILabel>("Desc").text);
		Assert.True(widget<UILabel>("CurrentLv").enabled);
		// The view opens on level 2's page with Next greyed, as page 3 is above the current level.
		Assert.Equal(0.5f,widget<UISprite>("Next").color.r);

		Scenes.click("Next");
		// The click on the greyed Next leaves the view on page 2.
		Assert.Equal("(2/3)",widget<UILabel>("Lv").text);
		Scenes.click("Previous");
		// Two clicks on Previous from page 2 reach page 1 and stop there.
		Scenes.click("Previous");
		Assert.Equal("Hobby: pecking seeds",widget<UILabel>("Hobby").text);
		Assert.Equal("(1/3)",widget<UILabel>("Lv").text);
		// The current-level label shows only on the current level's page.
		Assert.False(widget<UILabel>("CurrentLv").enabled);
		Assert.Equal(0.5f,widget<UISprite>("Previous").color.r);
		Assert.Equal(1f,widget<UISprite>("Next").color.r);

		Scenes.click("Close");
		Assert.False(Scenes.find("Icon").activeInHierarchy);
	}

	[Fact]
	public void crossPromotionShowsFetchedImagesOpensAppsAndPages(){
		Scenes.start();
		Scenes.wait(0.1f);
		UITexture icon=widget<UITexture>("CP1");
		UITexture banner=widget<UITexture>("CP2");
		// A width of at least 1024 selects the HD images; the width is restored at the end because
		// later tests share it.
		Screen.width=2048;
		Scenes.find("CrossPromotion").GetComponent<CrossPromotionViewController>().showPage(true);

		// Until the fetch finishes, the first button shows the loading texture and the second
		// stays hidden.
		Assert.Equal("loading",icon.material.mainTexture.name);
		Assert.False(banner.enabled);
		// One frame later the image coroutines resume, and each texture is named after its fetched
		// file.
		Scenes.wait(Scenes.frameLength);
		Assert.Equal("fish_hd.png",icon.material.mainTexture.name);
		Assert.Equal("cats_hd.png",banner.material.mainTexture.name);
		Assert.True(banner.enabled);
		Assert.True(widget<UISprite>("Installed1").enabled);
		Assert.False(widget<UISprite>("Installed2").enabled);

		System.IO.TextWriter output=System.Console.Out;
		System.IO.StringWriter log=new System.IO.StringWriter();
		// Console output is captured to read the addresses that OpenURL logs.
		System.Console.SetOut(log);
		Scenes.click("CP1");
		Scenes.click("CP2");
		System.Console.SetOut(output);
		Assert.Equal("OpenURL fishapp://\nOpenURL https://store.example/cats\n",log.ToString());

		// Two buttons and three entries: there is no page before 0, there is one page after it,
		// and that page switches the second button off.
		Assert.False(Scenes.click("CPPrevious"));
		Assert.True(Scenes.click("CPNext"));
		Assert.False(Scenes.click("CPNext"));
		Assert.False(Scenes.find("CP2").activeSelf);
		Scenes.wait(Scenes.frameLength);
		Assert.Equal("frogs_hd.png",icon.material.mainTexture.name);
		Assert.True(Scenes.click("CPPrevious"));
		Assert.True(Scenes.find("CP2").activeSelf);
		Scenes.click("CPNext");
		// Paging back and forth still leaves the first button with a texture.
		Assert.True(icon.material.mainTexture!=null);
		Screen.width=960;
	}
}
