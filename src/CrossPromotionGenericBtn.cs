/*
 * Shows one cross-promotion entry. updateCPUnitData stores the entry, gives icon types their own
 * material copy showing a loading texture, hides the texture for banner types, subscribes to
 * CPController.OnImageFetched and starts the image fetch. When an event for the same urlScheme and
 * cpType arrives, the fetched texture is applied, the installed marker is updated and the listener
 * is removed. Clicks forward the entry to the view controller.
 */
using UnityEngine;

public class CrossPromotionGenericBtn : MonoBehaviour {

	public CPUnitData currentCPUnitData;

	public CrossPromotionViewController crossPromotionViewController;

	public Material material;
	public Texture2D t_loadingIcon;
	
	public UITexture uit_icon;
	public UISprite uis_installedIcon;

	bool _isUsingNewMaterial;

	public void enableBtn(bool b){
		gameObject.SetActive(b);
		
		if(_isUsingNewMaterial && uit_icon.material!=null){
			// Object.Destroy takes effect at the end of the frame, so the material can still be
			// read on the next line. Its texture is destroyed too unless it is the loading icon.
			Destroy(uit_icon.material);
			
			if(uit_icon.material.mainTexture!=null && uit_icon.material.mainTexture!=t_loadingIcon){
				Destroy(uit_icon.material.mainTexture);
			}
		}
	}
	
	public void updateCPUnitData(CPUnitData cpu){
		currentCPUnitData=cpu;

		if(cpu.cpType==CPType.Icon ||
		   cpu.cpType==CPType.Icon_Panel){
			Material newMat=(Material) Instantiate(material);
			newMat.mainTexture=t_loadingIcon;
			uit_icon.material=newMat;
			
			_isUsingNewMaterial=true;
		}
		
		if(uis_installedIcon!=null){
			uis_installedIcon.enabled=false;
		}
		
		if(cpu.cpType==CPType.Banner_Panel_FullScreen||
		   cpu.cpType==CPType.Banner_Panel_Horizontal){
			uit_icon.enabled=false;
		}

		addListener();

		StartCoroutine(CPController.GetInstance().fetchImage(cpu,CPController.GetInstance().shouldUseHDSize()));
	}

	void addListener(){
		// Removing first keeps repeated updateCPUnitData calls from subscribing the handler twice.
		removeListener();
		CPController.OnImageFetched+=onImageFetched;
	}

	void removeListener(){
		CPController.OnImageFetched-=onImageFetched;
	}

	void OnDestroy(){
		removeListener();
	}

	void onImageFetched(CPUnitData cpud,Texture2D t,bool b){
		// The event is shared by every button, so only a fetch for this button's urlScheme and
		// cpType is applied.
		if(cpud.urlScheme==currentCPUnitData.urlScheme &&
		   cpud.cpType==currentCPUnitData.cpType){
			updateIcon(t);
			
			removeListener();
		}
	}

	void updateIcon(Texture2D t){
		if(currentCPUnitData.cpType==CPType.Banner_Panel_FullScreen||
		   currentCPUnitData.cpType==CPType.Banner_Panel_Horizontal){
			uit_icon.enabled=true;
		}
		
		// For banner types no material copy is made in updateCPUnitData, so this writes to
		// whatever material uit_icon already holds.
		uit_icon.material.mainTexture=t;
		
		if(uis_installedIcon==null){
			return;
		}
		
		uis_installedIcon.enabled=CPController.GetInstance().isAppInstalled(currentCPUnitData.urlScheme);
	}

	void OnClick(){
		clicked();
	}

	void clicked(){
		crossPromotionViewController.clickedGenericBtn(currentCPUnitData);
	}
}
