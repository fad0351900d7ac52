/*
 * Switches the main menu between panels by toggling eight GameObjects. It starts on the menu or
 * level selection depending on GameManager.NextButtonClicked. It also provides button handlers for
 * sounds, navigation, quitting and store links. LevelSelection calls PanelSelect to show the
 * loading panel, and Permission uses the static Forbidden flag to choose between level selection
 * and a two-second warning.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using ControlFreak2;

public class MenuManager : MonoBehaviour {

	public GameObject Menupanel,GunSlectionPanel,LevelSelectionPanel,ExitPanel,Settingpanel,LoadingPanel,MovingCam,GunsModel;
	public AudioSource Audio;
	public AudioClip ButtonPress,BackPress,SlideSound;
	/// <summary>
	/// Static, so it is shared by every MenuManager and survives scene loads; while true,
	/// Permission blocks level selection.
	/// </summary>
	public static bool Forbidden=false;
	public Text WarningText;
	public bool togel;
	void Awake(){
		// Sent from Awake, once each time this menu object loads, before Start.
		Firebase.Analytics.FirebaseAnalytics.LogEvent("User Start Playing the Game!!");
	}
	void Start () {
		togel = true;
		if (GameManager.NextButtonClicked == false) {
			PanelSelect ("MenuPanel");
		} else if (GameManager.NextButtonClicked == true) {
			PanelSelect ("LevelSelectionPanel");
		}
		// Restores normal time, which the scaled WaitForSeconds in Forbid needs to elapse.
		Time.timeScale = 1;

		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Main Menu");
		}
		
	}
	
	void Update () {

		// GetKey is true on every frame the key is held, so PanelSelect reruns on each of those
		// frames and reapplies the same state.
		if (CF2Input.GetKey (KeyCode.Escape)) {
			PanelSelect ("ExitPanel");



		}

	}
		
	public void PanelSelect(string Panel){
		
		// Each case sets all eight objects; a name matching no case changes nothing, and names
		// must match exactly, e.g. "Settingpanel" and "GunSlectionPanel".
		switch (Panel) {
		case "MenuPanel":
			{
				Menupanel.SetActive (true);
				GunSlectionPanel.SetActive (false);
				LevelSelectionPanel.SetActive (false);
				ExitPanel.SetActive (false);
				Settingpanel.SetActive (false);
				GunsModel.SetActive (false);
				MovingCam.SetActive (false);
				LoadingPanel.SetActive (false);
			}
			break;
		case "AnimalSelectionPanel":
			{
				Menupanel.SetActive (false);
				GunSlectionPanel.SetActive (false);
				LevelSelectionPanel.SetActive (false);
				ExitPanel.SetActive (false);
				Settingpanel.SetActive (false);
				GunsModel.SetActive (false);
				MovingCam.SetActive (true);
				LoadingPanel.SetActive (false);
			}
			break;
		case "GunSlectionPanel":
			{
				// Refreshes the shown gun from saved index G, which reads as 0 if never saved.
				GetComponent<GunSelection> ().GunSelect (PlayerPrefs.GetInt ("G"));
				Menupanel.SetActive (false);
				GunSlectionPanel.SetActive (true);
				LevelSelectionPanel.SetActive (false);
				ExitPanel.SetActive (false);
				Settingpanel.SetActive (false);
				GunsModel.SetActive (true);
				MovingCam.SetActive (true);
				LoadingPanel.SetActive (false);
			}
			break;
		case "LevelSelectionPanel":
			{
				Menupanel.SetActive (false);
				GunSlectionPanel.SetActive (false);
				LevelSelectionPanel.SetActive (true);
				ExitPanel.SetActive (false);
				Settingpanel.SetActive (false);
				GunsModel.SetActive (false);
				MovingCam.SetActive (false);
				LoadingPanel.SetActive (false);
			}
			break;
		case "ExitPanel":
			{
				Menupanel.SetActive (false);
				GunSlectionPanel.SetActive (false);
				LevelSelectionPanel.SetActive (false);
				ExitPanel.SetActive (true);
				Settingpanel.SetActive (false);
				GunsModel.SetActive (false);
				MovingCam.SetActive (false);
				LoadingPanel.SetActive (false);
			}
			break;
		case "Settingpanel":
			{
				Menupanel.SetActive (false);
				GunSlectionPanel.SetActive (false);
				LevelSelectionPanel.SetActive (false);
				ExitPanel.SetActive (false);
				Settingpanel.SetActive (true);
				GunsModel.SetActive (false);
				MovingCam.SetActive (false);
				LoadingPanel.SetActive (false);
			}
			break;
		case "LoadingPanel":
			Menupanel.SetActive (false);
			GunSlectionPanel.SetActive (false);
			LevelSelectionPanel.SetActive (false);
			ExitPanel.SetActive (false);
			Settingpanel.SetActive (false);
			GunsModel.SetActive (false);
			MovingCam.SetActive (false);
			LoadingPanel.SetActive (true);
			// Only this case stops the menu audio, ahead of the scene load.
			Audio.Stop ();
			break;

		}
	}

	public void Permission(){
		if (Forbidden) {
			// Started by name, so the string must match the Forbid coroutine below.
			StartCoroutine ("Forbid");
		} else {
			PanelSelect ("LevelSelectionPanel");
		}
	}
		
	/**************************button sfx*****************************/
	public void ButtonNextSound(){
		Audio.PlayOneShot (ButtonPress);
	}

	public void ButtonBackSound(){
		Audio.PlayOneShot(BackPress);
	}

	public void SlideButtonSound(){
		Audio.PlayOneShot (SlideSound);
	}

	public void Exit(){
		Application.Quit ();
	}


	public void escap(){
		PanelSelect ("ExitPanel");


	}
	public void back()
	{
		PanelSelect ("MenuPanel");
		Debug.Log ("Fire");


	}
	public void no()
	{
		AdsManager.Instance.LevelPauseddd ();
		PanelSelect ("MenuPanel");


	}
	public void desnext(){
		
	}
	/*---------------------------------------------*/
	/*           More Games                        */
	/*---------------------------------------------*/

	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}


	public void Rate(){
		Audio.PlayOneShot (ButtonPress);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.huntinggame");
		PlayerPrefs.SetInt ("isttime", 1);
	}
	IEnumerator Forbid(){

		// Shows the warning for two seconds; if it is started again while running, the earlier run
		// hides the text early.
		WarningText.text = "YOU CAN'T HUNT " + PlayerPrefs.GetString ("Animal") + " BY " +PlayerPrefs.GetString("GUN");
		WarningText.enabled = true;
		yield return new WaitForSeconds (2f);
		WarningText.enabled = false;
	}
}
