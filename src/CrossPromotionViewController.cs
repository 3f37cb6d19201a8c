/*
 * Shows CPController's list one page at a time, one entry per generic button, so with n buttons
 * page p holds entries p*n to p*n+n-1. Opening the view always restarts at page 0. Every page
 * change refreshes the buttons, enables Previous only past page 0, and enables Next only when a
 * further page holds an entry.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pages CPController's list through its buttons; a click opens the app when it is installed, else its
/// store page.
/// </summary>
public class CrossPromotionViewController : MonoBehaviour {

	public GameObject go_root;

	public CrossPromotionGenericBtn[] genericBtns;

	public CrossPromotionViewBtn nextPageBtn;
	public CrossPromotionViewBtn previousPageBtn;

	int currentPage;

	public void showPage(bool b){
		go_root.SetActiveRecursively(b);

		if(b){
			currentPage=0;

			updatePage();
		}
	}

	public void clickedViewBtn(CrossPromotionViewBtnType cpvbt){
		switch(cpvbt){
		case CrossPromotionViewBtnType.Close:
			showPage(false);
			break;
		case CrossPromotionViewBtnType.Next:
			if(hasPage(currentPage+1)){
				currentPage++;

				updatePage();
			}
			break;
		case CrossPromotionViewBtnType.Previous:
			if(currentPage>0){
				currentPage--;

				updatePage();
			}
			break;
		}
	}

	public void clickedGenericBtn(CPUnitData cpu){
		if(CPController.GetInstance().isAppInstalled(cpu.urlScheme)){
			Application.OpenURL(cpu.urlScheme);
		}else{
			Application.OpenURL(cpu.storeURL);
		}
	}

	bool hasPage(int page){
		// With 2 buttons and 3 entries, page 1 exists because 2<3, but page 2 does not because 4<3
		// fails; an empty list has no page 0 either.
		return page*genericBtns.Length<CPController.GetInstance().cpUnitData.Count;
	}

	void updatePage(){
		List<CPUnitData> list=CPController.GetInstance().cpUnitData;

		for(int i=0;i<genericBtns.Length;++i){
			int index=currentPage*genericBtns.Length+i;

			// Buttons past the list's end are switched off rather than left showing an earlier
			// page's app.
			genericBtns[i].enableBtn(index<list.Count);

			if(index<list.Count){
				genericBtns[i].updateCPUnitData(list[index]);
			}
		}

		previousPageBtn.enableBtn(currentPage>0);
		nextPageBtn.enableBtn(hasPage(currentPage+1));
	}
}
