// Plays the engine's part: loads the first scene, then reads commands until input ends (wait SECONDS,
// click NAME, info, cp) and after each prints what the screen shows.
using UnityEngine;

public static class Program {
	public static void Main(){
		Scenes.start();
		show();
		string line;
		while((line=System.Console.ReadLine())!=null){
			string[] words=line.Trim().Split(' ');
			switch(words[0]){
			case "wait":
				Scenes.wait(float.Parse(words[1]));
				break;
			case "click":
				if(!Scenes.click(words[1])){
					System.Console.WriteLine(words[1]+" can't be clicked");
				}
				break;
			case "info":
				CreatureInfoViewController.GetInstance().showPage(true);
				break;
			case "cp":
				Scenes.find("CrossPromotion").GetComponent<CrossPromotionViewController>().showPage(true);
				break;
			}
			show();
		}
	}

	static void show(){
		System.Console.WriteLine("-- screen at "+Time.time.ToString("0.00")+" s");
		foreach(GameObject go in Engine.objects){
			UIWidget w=go.GetComponent<UIWidget>();
			if(go.activeInHierarchy && w!=null && w.enabled){
				string shown=w is UISprite s?s.spriteName:w is UILabel l?"\""+l.text+"\"":((UITexture)w).material.mainTexture.name;
				System.Console.WriteLine("  "+go.name+" "+shown+(w.color.r<1?" grey":"")+" at "+go.transform.localPosition+" depth "+w.depth);
			}
		}
	}
}
