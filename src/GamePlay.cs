/*
 * Drives a menu screen: it shows the saved mission entry, switches between main menu, mission list
 * and evidence upload panels, and shows interstitial ads while navigating. Three static flags
 * record which panel is current. btnClick sets them on button presses, and Update reads them so
 * Escape steps back one panel or quits from the main menu. A PlayerPrefs flag hides the start
 * button while a timed wait runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
	
	public GameObject startButton;
	public GameObject sendEvedancePannel;
	public GameObject timerPannel;
	public GameObject missionPannel;
	public GameObject mainMenu;
	public GameObject share;
	public GameObject[] missonList;

	/// <summary>
	/// Index into missonList read from PlayerPrefs; the default of 0 activates the first entry.
	/// </summary>
	int missionUnlock;
	bool isTimeStartToNextLevel;
	/// <summary>
	/// Static, so all instances share them; Start resets them to the main-menu state.
	/// </summary>
	public static bool ismainpannel = true;
	public static bool islevelpannel;
	public static bool isuploadPannel;
	
	// Use this for initialization
	void Start () {
		AdsController.RequestBanner ();

		AdsController.RequestInterstitial ();
		islevelpannel = false;
		ismainpannel = true;
		isuploadPannel = false;

		int isTimeStarttounlock = PlayerPrefs.GetInt ("isTimeStartToUnlock",0);
		missionUnlock = PlayerPrefs.GetInt ("missionUnlock", 0);
		missonList [missionUnlock].SetActive (true);
		if(isTimeStarttounlock == 1)
		{
			isTimeStartToNextLevel = true;
		}
		else
		{
			isTimeStartToNextLevel =  false;
		}
		// A saved flag of 1 swaps the start button for the timer panel at launch.
		if (isTimeStartToNextLevel) {
			AdsController.showInterstaialAdmob();
			startButton.SetActive(false);
			timerPannel.SetActive(true);
		}


	}
	
	// Update is called once per frame
	void Update () {

		// Escape goes back one level: the main menu quits, the mission list returns to the main
		// menu, and upload returns to the mission list.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			AdsController.showInterstaialAdmob();
			if(ismainpannel)
			{
				Application.Quit();
				ismainpannel = true;
				isuploadPannel = false;
				islevelpannel = false;
			}
			else if(islevelpannel)
			{
				missionPannel.SetActive(false);
				mainMenu.SetActive(true);
				ismainpannel = true;
				isuploadPannel = false;
				islevelpannel = false;
			}
			else if(isuploadPannel)
			{
				missionPannel.SetActive(true);
				mainMenu.SetActive(false);
				sendEvedancePannel.SetActive(false);
				ismainpannel = false;
				isuploadPannel = false;
				islevelpannel = true;

			}

		}
		
		// Read again each frame, so a value written to PlayerPrefs elsewhere shows or hides the
		// start button without a reload.
		int isTimeStarttounlock = PlayerPrefs.GetInt ("isTimeStartToUnlock",0);
		if(isTimeStarttounlock == 1)
		{
			
			isTimeStartToNextLevel = true;
			startButton.SetActive(false);
		}
		else
		{
			
			isTimeStartToNextLevel =  false;
			startButton.SetActive(true);
		}
	}
	/// <summary>
	/// Unmatched names and "btnSetting" do nothing.
	/// </summary>
	public void btnClick(string btnName)
	{
		switch (btnName) {


		case "btnStart":
			missionPannel.SetActive(true);
			islevelpannel = true;
			ismainpannel = false;
			isuploadPannel = false;
			AdsController.showInterstaial();
			break;
		case "btnRateUs":
			Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
			break;
		case "btnMoreFun":
			Application.OpenURL("https://play.google.com/store/apps/developer?id=example-developer");
			break;
		case "btnSetting":
			break;
		case "btnSendAvedance":
			AdsController.showInterstaial();
			islevelpannel = false;
			ismainpannel = false;
			isuploadPannel = true;
			sendEvedancePannel.SetActive(true);
			missionPannel.SetActive(false);
			mainMenu.SetActive(false);
			break;
		// Leaves isuploadPannel unchanged.
		case "btnbackLevelSelection":
			mainMenu.SetActive(true);
			missionPannel.SetActive(false);
			ismainpannel = true;
			islevelpannel = false;
			break;
		case "btnbackUpload":
			sendEvedancePannel.SetActive(false);
			missionPannel.SetActive(true);
			islevelpannel = true;
			isuploadPannel = false;
			break;

		case "btnFacebook":
			share.SetActive(true);
			break;

		}
	}


	void ShowAds()
	{
		
		AdsController.showInterstaial();
	}
	
}
