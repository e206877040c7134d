/*
 * Runs a main-menu screen. It opens with only the main panel shown, displays the saved gold count,
 * and marks the saved language by enabling one of nine flag images. Buttons call the public
 * methods to swap the main panel with the settings or store panel, overlay or dismiss the quit
 * panel, quit, or load the "GameInMenu" scene, and Update maps Escape to the same calls. Two
 * fields hold the language and must agree: dilKayit holds the code, and dilSayi holds its place in
 * the cycle eng, sp, de, fr, it, pr, tr, mx, arg. DilDegis advances that cycle and saves the code
 * under "DilKayit", which Start reads back.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaractherDeg : MonoBehaviour {
	
	/// <summary>
	/// Flag images in cycle order, index 0 for "eng" through 8 for "arg". Start and DilDegis both
	/// write indexes 0 to 8, so the array needs at least nine entries.
	/// </summary>
	public Image[] dilResmi;
	/// <summary>
	/// Place of the current language in the cycle. It only grows, and DilDegis reduces it mod 9 to
	/// pick the code.
	/// </summary>
	float dilSayi;
	string dilKayit;
	/// <summary>
	/// Gold read from PlayerPrefs. Only Start assigns it, so Update keeps showing the value read at
	/// start.
	/// </summary>
	float kayitAltin;
	public Text kayitAltinText;
	public GameObject mainMenu;
	public GameObject settingMenu;
	public GameObject storeMenu;
	public GameObject quitGame;

	/// <summary>
	/// Panel visibility is reset here, so the scene opens on the main panel whatever the panels'
	/// saved active states are.
	/// </summary>
	void Start () {
		mainMenu.SetActive(true);
		settingMenu.SetActive(false);
		storeMenu.SetActive(false);
		quitGame.SetActive (false);
		GameBillingManagerExample.init();
		
		// GetFloat yields 0 when "Golds" has never been set, so a first run shows 0. Writing the
		// same value back creates the key without changing it.
		kayitAltin = PlayerPrefs.GetFloat ("Golds");
		PlayerPrefs.SetFloat ("Golds", kayitAltin);
		
		// The cast truncates toward zero, so 12.9 gold shows as 12.
		kayitAltinText.text = "" + (int) kayitAltin;
		
		dilKayit = PlayerPrefs.GetString ("DilKayit");
		
		// If "DilKayit" is missing or holds any other code, no branch runs and every flag keeps
		// the enabled state it had in the scene. Each branch sets dilSayi to its code's place, so
		// that DilDegis moves on from the saved language.
		if(dilKayit == "eng"){
			
			// No dilSayi assignment is needed here, because it keeps its default 0, which is
			// already the place of "eng".
			dilResmi[0].enabled = true;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "sp"){
			
			dilSayi = 1;
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = true;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "de"){
			
			dilSayi = 2;
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = true;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "fr"){
			
			dilSayi = 3;
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = true;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "it"){
			
			dilSayi = 4;
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = true;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "pr"){
			
			dilSayi = 5;
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = true;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "tr"){
			
			dilSayi = 6;
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = true;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "mx"){
			
			dilSayi = 7;
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = true;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "arg"){
			
			dilSayi = 8;
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = true;
		}
	}
	
	void Update () {
	
		// Checked in order: while the main panel is active, Escape opens the quit panel on top of
		// it, so the main branch wins over the quit panel's Resume. Only the frame the key goes
		// down counts, so a press held over several frames acts once.
		if(Input.GetKeyDown(KeyCode.Escape)){
		
			if(mainMenu.activeSelf){
				QuitGameMenuAktif();
			}
			else if(quitGame.activeSelf){
				Resume();
			}
			else if(settingMenu.activeSelf){
				SettingMenuKapali();
			}
			else if(storeMenu.activeSelf){
				StoreMenuKapali();
			}
		}
		// The label is rewritten every frame from kayitAltin, so any other change to its text is
		// overwritten on the next frame.
		kayitAltinText.text = "" + (int) kayitAltin;
	}
	/// <summary>
	/// Swaps the main panel for settings, and SettingMenuKapali reverses exactly this pair. The
	/// store pair works the same way.
	/// </summary>
	public void SettingMenuAktif(){
		mainMenu.SetActive (false);
		settingMenu.SetActive (true);
	}
	public void SettingMenuKapali(){
		mainMenu.SetActive (true);
		settingMenu.SetActive (false);
	}
	public void StoreMenuAktif(){
		mainMenu.SetActive (false);
		storeMenu.SetActive (true);
	}
	public void StoreMenuKapali(){
		mainMenu.SetActive (true);
		storeMenu.SetActive (false);
	}
	/// <summary>
	/// Opens the quit panel over the main panel without hiding it, which is why Resume only has to
	/// hide the quit panel.
	/// </summary>
	public void QuitGameMenuAktif(){
		quitGame.SetActive (true);
	}
	public void QuitGame(){
		// Application.Quit has no effect in the Editor, so this only closes a built player.
		Application.Quit();
	}
	public void Resume(){
		quitGame.SetActive (false);
	}
	public void InGameMenu(){
		// Loads the scene by name, so "GameInMenu" must be included in the build settings for the
		// load to work.
		Application.LoadLevel("GameInMenu");
	}
	public void DilDegis() {
		
		// dilSayi starts at the saved code's place (0 when none is saved), so a press moves to the
		// language after it; after "arg" (8) comes 9 % 9 = 0, back to "eng".
		dilSayi++;
		// Every value of dilSayi % 9 from 0 to 8 has a branch, so dilKayit is reassigned on every
		// call.
		if (dilSayi%9 == 0) {
			dilKayit = "eng";
		} else if (dilSayi%9 == 1) {
			dilKayit = "sp";
		} else if (dilSayi%9 == 2) {
			dilKayit = "de";
		} else if (dilSayi%9 == 3) {
			dilKayit = "fr";
		} else if (dilSayi%9 == 4) {
			dilKayit = "it";
		} else if (dilSayi%9 == 5) {
			dilKayit = "pr";
		} else if (dilSayi%9 == 6) {
			dilKayit = "tr";
		} else if (dilSayi%9 == 7) {
			dilKayit = "mx";
		} else if (dilSayi%9 == 8) {
			dilKayit = "arg";
		} 
		
		// This chain tests the string rather than the number, so it must list the same codes as
		// the chain above, each mapped to the matching dilResmi index.
		if(dilKayit == "eng"){
			
			dilResmi[0].enabled = true;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "sp"){
			
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = true;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "de"){
			
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = true;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "fr"){
			
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = true;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "it"){
			
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = true;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "pr"){
			
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = true;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "tr"){
			
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = true;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "mx"){
			
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = true;
			dilResmi[8].enabled = false;
		}
		else if(dilKayit == "arg"){
			
			dilResmi[0].enabled = false;
			dilResmi[1].enabled = false;
			dilResmi[2].enabled = false;
			dilResmi[3].enabled = false;
			dilResmi[4].enabled = false;
			dilResmi[5].enabled = false;
			dilResmi[6].enabled = false;
			dilResmi[7].enabled = false;
			dilResmi[8].enabled = true;
		}
		
		// Saving after the flags are updated means the next Start restores this code and sets
		// dilSayi to the matching place.
		PlayerPrefs.SetString ("DilKayit", dilKayit);
	}
}
