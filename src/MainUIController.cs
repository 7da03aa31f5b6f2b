/*
 * Switches the main menu's panels in a fixed flow, main menu to gun selection to level selection,
 * with back buttons reversing each step, plus quit, rating and more-games dialogs and links opened
 * externally.
 */
using UnityEngine;

public class MainUIController : MonoBehaviour {

	public GameObject levelsSelection;	// level selection
	public GameObject mainMenu;	// most important one
	public GameObject gunSelection;	// weapons selection
	public GameObject loading;	// loading game when play
	public GameObject quitDialog;
	public CanvasGroup mainCanvas;			// canvas group for all mainMenu
	public GameObject rateUsDialog;
	public GameObject moreGamesDialog;

	// Use this for initialization
	void Awake () {
		// timeScale is global and outlives scenes, so it is reset here and in Start in case an
		// earlier scene left time scaled or stopped.
		Time.timeScale = 1;
	}

	/// <summary>
	/// Each enable returns to the main menu with the gun and level panels hidden; other dialogs
	/// keep their state.
	/// </summary>
	void OnEnable(){
		mainMenu.SetActive (true);
		gunSelection.SetActive (false);
		levelsSelection.SetActive (false);

	}

	void Start(){
		Time.timeScale = 1;
	}

	//*********************** Button press
	public void loadingOn(){
		levelsSelection.SetActive (false);
		loading.SetActive (true);
	}

	public void OnClickPlay(){
		mainMenu.SetActive (false);
		gunSelection.SetActive (true);
	}

	public void OnClickGunSelectionPlay(){
		gunSelection.SetActive (false);
		levelsSelection.SetActive (true);
	}

	public void OnClickGunSelectionBack(){
		gunSelection.SetActive (false);
		mainMenu.SetActive (true);
	}

	public void OnClickBack(){
		mainMenu.SetActive (true);
		levelsSelection.SetActive (false);
	}

	public void OnClickExit(){
		quitDialog.SetActive (true);
		// The whole menu stops taking input while the quit dialog is open; OnClickNo restores it.
		mainCanvas.interactable = false;
	}

	public void OnClickYes(){
		Application.Quit ();	//exit
	}

	public void OnClickNo(){
		mainMenu.SetActive (true);
		mainCanvas.interactable = true;
		quitDialog.SetActive (false);
	}
	

	public void OnClickRateUs(){
		rateUsDialog.SetActive (true);
	}

	public void OnClickMoreGames ()
	{
		moreGamesDialog.SetActive (true);
	}

	/// <summary>
	/// Generic close handler: any button can pass the dialog it should hide.
	/// </summary>
	public void objectDeactive(GameObject dialog){
		dialog.SetActive (false);
	}

	public void OnRateUs ()
	{
		// Builds the store link from this app's own identifier.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void OnMoreGames ()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void OnClickPrivacyPolicy ()
	{
		Application.OpenURL("https://www.facebook.com/notes/example-studio/privacy-policy/0000000000000000");
	}
}
