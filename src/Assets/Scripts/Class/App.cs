/*
 * Writes first-run PlayerPrefs defaults at most once per session, through the static
 * Main.initSaveDone flag, and only while the gameEx_05 key is absent.
 */
using UnityEngine;

public class App {
	int i;
	int i2;
	int i3;
	
	//стартовые действия приложения
	public void initSave(){
		//устанавливаем пункты в PlayerPrefs
		if (!Main.initSaveDone) {
			Main.initSaveDone=true;
			
			if (!PlayerPrefs.HasKey("gameEx_05")) {
				saveInit();
				
				PlayerPrefs.SetInt("gameEx_05",1);
			}
		}
	}
	
	private void saveInit(){
		PlayerPrefs.SetInt("tutorial",1);
		
		PlayerPrefs.SetInt("gameScore",0);
		
		PlayerPrefs.SetInt("firstGame",1);
		
		PlayerPrefs.SetInt("ratedGame",1);

		PlayerPrefs.SetInt("ratedGameTime",0);
	}
}
