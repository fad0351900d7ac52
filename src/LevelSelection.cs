/*
 * Drives the zebra level-selection screen. On start it reads saved unlock flags from PlayerPrefs
 * and sets each level button's lock overlay and interactivity. Its public methods, wired to
 * buttons, switch which animal's level panel is visible. Choosing a level logs analytics, shows
 * the sibling MenuManager's loading panel, requests an interstitial ad and starts an asynchronous
 * scene load, keeping the level number in a static field.
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;
using UnityEngine.Advertisements;

/// <summary>
/// Needs a MenuManager on the same GameObject, because SelectLevel fetches it with GetComponent.
/// </summary>
public class LevelSelection : MonoBehaviour {

	/* --------------------------------------
	/* ANIMAL SELECTION PANELS && BUTTONS
	/* --------------------------------------*/
	public GameObject ZebraLevels;
	public GameObject BoarLevels;
	public GameObject BearLevels;
	public GameObject StagLevels;

	/*--------------------------------------
	/*  START LEVEL SELECTION
	/*--------------------------------------*/
	public static int Levelno;
	/*---------------------------------------
	/* LEVELS OF EACH MONSTER
	/*---------------------------------------*/
	/* -----------------------------
	/* ZEBRA LEVELS
	/* ------------------------------*/
	[Header ("ZebraLevels")]
	public GameObject[] ZebraLevel;
	/// <summary>
	/// ZebraLevel[0] is level 1, and ZebraLock is shifted down one, so ZebraLock[0] covers
	/// ZebraLevel[1]; LevelLocking reads up to ZebraLevel[9] and ZebraLock[8], so the arrays need
	/// at least ten and nine entries.
	/// </summary>
	public GameObject[] ZebraLock;



	// Use this for initialization
	void Start () {

		// Runs once, so unlocks saved later show only after LevelLocking is called again.
		LevelLocking ();

	}

	// Update is called once per frame
	void Update () {

	}


	/*-------------
	 * LEVEL LOCKING
	 ----------------*/
	public void  LevelLocking(){

		/* -------------------------
		 * ZEBRA LOCKING
		 -------------------------*/

		if (PlayerPrefs.GetInt ("ZL2") == 1) {
			// Every block follows this pattern: key ZLn equal to exactly 1 unlocks level n by
			// activating ZebraLevel[n-1], hiding ZebraLock[n-2] and enabling its Button, e.g. ZL2
			// maps to ZebraLevel[1] and ZebraLock[0].
			ZebraLevel [1].SetActive(true);
			ZebraLock [0].SetActive (false);
			ZebraLevel [1].GetComponent<Button> ().interactable = true;
		} else {
			Debug.Log ("lock");
			// A missing key reads as 0, so a fresh save keeps levels 2 to 10 locked; this branch
			// leaves the level object's active state unchanged, and level 1 is never touched here.
			ZebraLock [0].SetActive (true);
			ZebraLevel [1].GetComponent<Button> ().interactable = false;
		}


		if (PlayerPrefs.GetInt ("ZL3") == 1) {
			ZebraLevel [2].SetActive(true);
			ZebraLock [1].SetActive (false);
			ZebraLevel [2].GetComponent<Button> ().interactable = true;
		} else {
			ZebraLock [1].SetActive (true);
			ZebraLevel [2].GetComponent<Button> ().interactable = false;
		}


		if (PlayerPrefs.GetInt ("ZL4") == 1) {
			ZebraLevel [3].SetActive(true);
			ZebraLock [2].SetActive (false);
			ZebraLevel [3].GetComponent<Button> ().interactable = true;
		} else {
			ZebraLock [2].SetActive (true);
			ZebraLevel [3].GetComponent<Button> ().interactable = false;
		}

		if (PlayerPrefs.GetInt ("ZL5") == 1) {
			ZebraLevel [4].SetActive(true);
			ZebraLock [3].SetActive (false);
			ZebraLevel [4].GetComponent<Button> ().interactable = true;
		} else {
			ZebraLock [3].SetActive (true);
			ZebraLevel [4].GetComponent<Button> ().interactable = false;
		}

		if (PlayerPrefs.GetInt ("ZL6") == 1) {
			ZebraLevel [5].SetActive(true);
			ZebraLock [4].SetActive (false);
			ZebraLevel [5].GetComponent<Button> ().interactable = true;
		} else {
			ZebraLock [4].SetActive (true);
			ZebraLevel [5].GetComponent<Button> ().interactable = false;
		}

		if (PlayerPrefs.GetInt ("ZL7") == 1) {
			ZebraLevel [6].SetActive(true);
			ZebraLock [5].SetActive (false);
			ZebraLevel [6].GetComponent<Button> ().interactable = true;
		} else {
			ZebraLock [5].SetActive (true);
			ZebraLevel [6].GetComponent<Button> ().interactable = false;
		}
		if (PlayerPrefs.GetInt ("ZL8") == 1) {
			ZebraLevel [7].SetActive(true);
			ZebraLock [6].SetActive (false);
			ZebraLevel [7].GetComponent<Button> ().interactable = true;
		} else {
			ZebraLock [6].SetActive (true);
			ZebraLevel [7].GetComponent<Button> ().interactable = false;
		}
		if (PlayerPrefs.GetInt ("ZL9") == 1) {
			ZebraLevel [8].SetActive(true);
			ZebraLock [7].SetActive (false);
			ZebraLevel [8].GetComponent<Button> ().interactable = true;
		} else {
			ZebraLock [7].SetActive (true);
			ZebraLevel [8].GetComponent<Button> ().interactable = false;
		}
		if (PlayerPrefs.GetInt ("ZL10") == 1) {
			ZebraLevel [9].SetActive(true);
			ZebraLock [8].SetActive (false);
			ZebraLevel [9].GetComponent<Button> ().interactable = true;
		} else {
			ZebraLock [8].SetActive (true);
			ZebraLevel [9].GetComponent<Button> ().interactable = false;
		}
	}
	// ANIMAL SELECTION

	public void ZebraLevelSelection(){
		// Each selection method sets all four panel roots, so the previous panel closes without
		// any tracked state.
		ZebraLevels.SetActive (true);
		BoarLevels.SetActive (false);
		BearLevels.SetActive (false);
		StagLevels.SetActive (false);

	}

	public void BoarLevelSelection(){
		ZebraLevels.SetActive (false);
		BoarLevels.SetActive (true);
		BearLevels.SetActive (false);
		StagLevels.SetActive (false);

	}

	public void BearLevelSelection(){

		ZebraLevels.SetActive (false);
		BoarLevels.SetActive (false);
		BearLevels.SetActive (true);
		StagLevels.SetActive (false);
	}

	public void StagLevelSelection(){

		ZebraLevels.SetActive (false);
		BoarLevels.SetActive (false);
		BearLevels.SetActive (false);
		StagLevels.SetActive (true);
	}

	/// <summary>
	/// This and the next three methods deactivate all four roots and activate none.
	/// </summary>
	public void LionLevelSelection(){

		ZebraLevels.SetActive (false);
		BoarLevels.SetActive (false);
		BearLevels.SetActive (false);
		StagLevels.SetActive (false);
	}

	public void RhinorLevelSelection(){

		ZebraLevels.SetActive (false);
		BoarLevels.SetActive (false);
		BearLevels.SetActive (false);
		StagLevels.SetActive (false);
	}

	public void ElephantLevelSelection(){

		ZebraLevels.SetActive (false);
		BoarLevels.SetActive (false);
		BearLevels.SetActive (false);
		StagLevels.SetActive (false);
	}

	public void WolfLevelSelection(){

		ZebraLevels.SetActive (false);
		BoarLevels.SetActive (false);
		BearLevels.SetActive (false);
		StagLevels.SetActive (false);
	}


	/* ----------------------------------------------------
	/*---- LEVEL SELECTION
	 ----------------------------------------------------*/
	public void SelectLevel (int LevelSelected) {

		// Each log runs only when a GoogleAnalytics instance exists.
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen (PlayerPrefs.GetString("GUN"));
		}
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen (PlayerPrefs.GetString ("Animal"));
		}
		// PanelSelect also stops the menu audio for this panel.
		GetComponent<MenuManager> ().PanelSelect ("LoadingPanel");
		AdsManager.Instance.ShowInterstitial ();
		// Levels 1, 4, 6, 7 and 9 load jungle, and 2, 3, 5, 8 and 10 load Desert; e.g. 3 sets
		// Levelno to 3 and loads Desert. Any other value loads nothing and leaves Levelno
		// unchanged, after the loading panel and interstitial were already triggered.
		switch (LevelSelected) {
		
		case 1:
			// Levelno is static, so it keeps this value through the scene load.
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("jungle");
			break;
		case 2:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("Desert");
			break;
		case 3:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("Desert");
			break;
		case 4:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("jungle");
			break;
		case 5:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("Desert");
			break;
		case 6:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("jungle");
			break;
		case 7:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("jungle");
			break;
		case 8:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("Desert");
			break;
		case 9:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("jungle");
			break;
		case 10:
			Levelno = LevelSelected;
			Application.LoadLevelAsync ("Desert");
			break;

	


		
	}
}
}
