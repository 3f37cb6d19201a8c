/*
 * A NGUI button that reports its CreatureInfoBtnType to the info view on click. It can be greyed
 * out by dimming its icon, and its optional background, to half grey and turning off its click
 * sound.
 */
using UnityEngine;

public class CreatureInfoBtn : MonoBehaviour {

	public CreatureInfoViewController creatureInfoViewController;
	public CreatureInfoBtnType creatureBtnType;

	public UISlicedSprite uiss_Btn;
	public UISlicedSprite uiss_Icon;
	public UIButtonSound uibs_root;

	bool _isEnable;

	Color disableColor=new Color(0.5f,0.5f,0.5f,1);
	Color enableColor=new Color(1,1,1,1);

	void OnClick(){
		clicked();
	}

	void clicked(){
		creatureInfoViewController.clickedBtn(creatureBtnType);
	}

	/// <summary>
	/// Only the visuals and the sound component change here, so OnClick still forwards clicks while
	/// the button looks disabled.
	/// </summary>
	public void enableBtn(bool b){
		uibs_root.enabled=b;
		uiss_Icon.color=b?enableColor:disableColor;
		
		if(uiss_Btn!=null){
			uiss_Btn.color=b?enableColor:disableColor;
		}
	}
}
