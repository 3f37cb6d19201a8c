/*
 * Shows a paged info panel with one page per creature level. Opening the panel jumps to the
 * current game level. Next and Previous step the page between 1 and that level. After each change
 * the icon sprite, the localized texts from creatureInfo, the level labels and both paging buttons
 * are refreshed.
 */
using UnityEngine;

public class CreatureInfoViewController : MonoBehaviour {
	
	public GameObject go_root;
	public UISprite uis_CreatureIcon;
	public UILabel uiLabel_desc;
	public UILabel uiLabel_height;
	public UILabel uiLabel_hobby;
	public UILabel uiLabel_currentLv;
	public UILabel uiLabel_Lv;
	
	public TweenScale ts_root;
	public TweenColor tc_root;

	public string creatureType;

	/// <summary>
	/// Indexed directly by page number starting at 1, so entry 0 is not read here. The array needs
	/// at least current level + 1 entries.
	/// </summary>
	public CreatureInfo[] creatureInfo;

	bool _isShowing;

	int currentPage=1;

	public CreatureInfoBtn nextPageBtm;
	public CreatureInfoBtn previousPageBtn;

	static CreatureInfoViewController _Instance;
	
	void Awake(){
		if(FindObjectsOfType(typeof(CreatureInfoViewController)).Length>1){
			Debug.LogWarning("More than 1 CreatureInfoViewController. Destroy");
			DestroyImmediate(this.gameObject);
			return;
		}
		
		_Instance=this;
	}
	
	public static CreatureInfoViewController GetInstance(){
		return _Instance;
	}
	
	public AudioSource as_root;
	public AudioClip ac_open;
	public AudioClip ac_changePage;

	public void clickedBtn(CreatureInfoBtnType cibt){
		if(!canClick()){
			return;
		}
		
		switch(cibt){
		case CreatureInfoBtnType.Close:
			showPage(false);
			break;
		case CreatureInfoBtnType.Next:
			if(currentPage!=GameController.GetCurrentLv()){
				as_root.PlayOneShot(ac_changePage);
			}
			
			// Clamps at the current level. With level 3, page 2 becomes 3, and page 3 stays 3. The
			// sound above plays only when the page was not already at the cap.
			currentPage=currentPage+1>=GameController.GetCurrentLv()?GameController.GetCurrentLv():++currentPage;
			
			updatePageInfo();
			
			updateBtn();
			
			break;
			
		case CreatureInfoBtnType.Previous:
			if(currentPage!=1){
				as_root.PlayOneShot(ac_changePage);
			}
			
			// Clamps at 1, so Previous on page 1 leaves the page unchanged and plays no sound.
			currentPage=currentPage-1<1?1:--currentPage;
			
			updatePageInfo();
			
			updateBtn();
			
			break;
		}
	}
	
	public void showPage(bool b){
		enablePage(b);
	}
	
	void enablePage(bool b){
		_isShowing=b;
			
		go_root.SetActiveRecursively(b);
		// The open clip plays on both opening and closing.
		as_root.PlayOneShot(ac_open);
		
		if(b){
			currentPage=GameController.GetCurrentLv();
			
			updatePageInfo();

			updateBtn();
		}
	}
	
	void updatePageInfo(){
		Localization loc=Localization.instance;

		// Builds the sprite name from type and page, for example type "x" on page 2 gives
		// "x_2_info".
		uis_CreatureIcon.spriteName=creatureType+"_"+currentPage+"_info";
		uis_CreatureIcon.MakePixelPerfect();
		uiLabel_desc.text=loc.Get(creatureInfo[currentPage].desc);

		uiLabel_hobby.text=loc.Get(creatureInfo[currentPage].hobby);

		if(uiLabel_height!=null){
			uiLabel_height.text=loc.Get(creatureInfo[currentPage].height);
		}

		// The current-level marker is shown only on the page for the player's current level.
		uiLabel_currentLv.enabled=(currentPage==GameController.GetCurrentLv());

		// The total comes from lvRequeirement.Length-1, so a length of 6 on page 2 shows "(2/5)".
		uiLabel_Lv.text="("+currentPage+"/"+(GameController.GetInstance().lvRequeirement.Length-1)+")";
	}

	void updateBtn(){
		nextPageBtm.enableBtn(currentPage!=GameController.GetCurrentLv());
		previousPageBtn.enableBtn(currentPage!=1);
	}
	
	public bool isInCreatureInfo(){
		return _isShowing;
	}
	
	/// <summary>
	/// Always returns true, so clickedBtn never filters a click.
	/// </summary>
	bool canClick(){
		return true;
	}
}
