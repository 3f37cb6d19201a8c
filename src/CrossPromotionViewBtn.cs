/*
 * A cross-promotion view button that reports its CrossPromotionViewBtnType to the view controller
 * on click and can be disabled.
 */
using UnityEngine;

public class CrossPromotionViewBtn : MonoBehaviour {
	
	public CrossPromotionViewController crossPromotionViewController;
	public CrossPromotionViewBtnType crossPromotionViewBtnType;
	
	public UISprite uis_bg;
	public UISprite uis_icon;

	public Color enableColor;
	public Color disableColor;

	void OnClick(){
		clicked();
	}
	
	void clicked(){
		crossPromotionViewController.clickedViewBtn(crossPromotionViewBtnType);
	}
	
	public void enableBtn(bool b){
		// Disabling the collider stops the button from receiving clicks, and both sprites take the
		// matching colour.
		collider.enabled=b;
		uis_bg.color=b?enableColor:disableColor;
		uis_icon.color=b?enableColor:disableColor;
	}
}
