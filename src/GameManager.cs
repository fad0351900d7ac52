/*
 * Runs one hunting level. Start reads the static LevelSelection.Levelno to set the time limit and
 * target count, turn on one spider object and place the player, and it resets the static counters
 * that survive scene reloads. While GamePanel is active, Update counts the timer down, copies
 * score, kills and health to the UI, and starts one of two coroutines that end the level after a
 * one-second wait. GamePanelSelect switches between the five panels and Time.timeScale. Reaching
 * the complete panel writes a PlayerPrefs unlock flag for the next level of the animal saved under
 * "Animal".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using Firebase.Analytics;

public class GameManager : MonoBehaviour {

	public static bool OneDeath;
	/// <summary>
	/// Cleared in Start and set only when the game-over panel is shown.
	/// </summary>
	public static bool PlayerDeath;

	public GameObject Zebra;
	public GameObject[] SpawnPoints,OtherAnimalSpawnPoint,PlayerSpawnpoint;
	public GameObject AnimalToBeSpawned;
	/// <summary>
	/// Set per level in Start; Update compares AnimalKilled with this using ==, so a count that
	/// passes it without matching never completes the level.
	/// </summary>
	public int TotalAnimal;
	public int AnimalRemain;
	/// <summary>
	/// Static, so it keeps its value across scene loads until Start zeroes it; shown as "killed /
	/// total".
	/// </summary>
	public static  int AnimalKilled;

	[Header("Score")] 
	public int Score;
	/// <summary>
	/// Static like AnimalKilled and zeroed in Start; printed on both the complete and game-over
	/// panels.
	/// </summary>
	public static int HeadShots;
	public static int BodyShots;
	public Text Scoretext;
	public Text AnimalRemanText;
	public Text HeadShotTextLComplte;
	public Text BodyShottextLComplete;
	public Text ScoreTextLComlete;
	public Text HeadShotTextGOver;
	public Text BodyShotTextGOver;
	public Text ScoretextGOver;

	[Header("Time")] 
	public static float Timer;
	public Text Timertext;

	public FPSPlayer _FPSPlayer;
	/// <summary>
	/// Mirrors _FPSPlayer.hitPoints each frame; a value under 2 triggers game over in Update.
	/// </summary>
	public Slider HealthSlider;

	[Header("Gamepanels")]
	public GameObject GamePanel;
	public GameObject PausePanel;
	public GameObject CompletePanel;
	public GameObject GameOverPanel;
	public GameObject LoadingPanel;
	public GameObject Firebutton;
	public GameObject zoombutton;
	public GameObject Reviewpanel,Lookpad;

	public GameObject PlayerWeapons,PlayerRagdol,Player,RagdolSpawnPoint;

	public AudioSource Audio;
	public AudioClip ButtonPress;
	public AudioClip LevelCompleteSound,GameOverSound;

    public bool togel;
    //this is for spider
	public GameObject spider1, spider2, spider3, spider4, spider5, spider6, spider7, spider8, spider9, spider10;

	/// <summary>
	/// Replaced in Start by a 20-slot array filled by scene lookups.
	/// </summary>
	public GameObject[] WayPoints;

    public int index;

	/// <summary>
	/// Each scene load creates a new instance, so LevelEnding starts false again, while the statics
	/// are reset here by hand.
	/// </summary>
	void Start() {
		// timeScale is global and the pause, complete and game-over paths set it to 0, so a
		// reloaded level would otherwise start frozen.
		Time.timeScale = 1f;
		// Sound stays muted until playD or GamePanelSelect("GamePanel") sets the volume back to 1.
		AudioListener.volume = 0f;


		Lookpad.gameObject.SetActive (true);
		zoombutton.gameObject.SetActive (true);
		Firebutton.gameObject.SetActive (true);
		NextButtonClicked = false;
		//spider

		index = UnityEngine.Random.Range(0, WayPoints.Length);
		#region SpiderLogic
		//-----Spider---variable
		WayPoints= new GameObject[20];
		for (int i = 0; i < WayPoints.Length; i++) {
			// Looks up objects named "W1" to "W20"; GameObject.Find gives null for a name that is
			// absent or inactive, leaving that slot null.
			WayPoints[i] = GameObject.Find("W" + (i+1));
		}


		this.togel = true;
        #endregion

        // Restart reloads this scene, and static counters would otherwise carry the previous
        // attempt's shots into the new one.
        BodyShots = 0;
        HeadShots = 0;
		Animal ();

		AnimalKilled = 0;
		PlayerDeath = false;
		// The upper bound of Random.Range with ints is exclusive, so any of the N points can be
		// picked here; for levels 1 to 10 the switch below overwrites this position anyway.
		int RandomPoint = UnityEngine.Random.Range (0, PlayerSpawnpoint.Length);
		Player.transform.position = PlayerSpawnpoint [RandomPoint].transform.position;
		Player.transform.rotation = PlayerSpawnpoint [RandomPoint].transform.rotation;
		// Logged only when an analytics instance exists. Example: level 3 with "Bear" saved gives
		// the screen name "LevelNo3ofBear".
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("LevelNo" + LevelSelection.Levelno 
				+ "of" + PlayerPrefs.GetString ("Animal"));
		
		}
		// Each level sets Timer, TotalAnimal, one spider object and spawn point Levelno-1, so
		// level 10 needs PlayerSpawnpoint to hold at least 10 entries.
		switch (LevelSelection.Levelno) {
		case 1:
			Timer = 70f;
			this.TotalAnimal = 3;
			spider1.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [0].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [0].transform.rotation;
			break;
		case 2:
			Timer = 60f;
			this.TotalAnimal = 4;
			spider2.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [1].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [1].transform.rotation;
			break;
		case 3:
			Timer = 80f;
			this.TotalAnimal = 8;
			spider3.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [2].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [2].transform.rotation;
			break;
		case 4:
			Timer = 80f;
			this.TotalAnimal = 8;
			spider4.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [3].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [3].transform.rotation;
			break;
		case 5:
			Timer = 110f;
			this.TotalAnimal = 8;
			spider5.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [4].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [4].transform.rotation;
			break;
		case 6:
			Timer = 110f;
			this.TotalAnimal = 9;
			spider6.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [5].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [5].transform.rotation;
			break;
		case 7:
			Timer = 110f;
			this.TotalAnimal = 9;
			spider7.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [6].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [6].transform.rotation;
			break;
		case 8:
			Timer = 110f;
			this.TotalAnimal = 10;
			spider8.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [7].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [7].transform.rotation;
			break;
		case 9:
			Timer = 110f;
			this.TotalAnimal = 9;
			spider9.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [8].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [8].transform.rotation;
			break;
		case 10:
			Timer = 120f;
			this.TotalAnimal = 10;
			spider10.gameObject.SetActive(true);
			Player.transform.position = PlayerSpawnpoint [9].transform.position;
			Player.transform.rotation = PlayerSpawnpoint [9].transform.rotation;
			break;
		}
}

	// Set when the Complete or GameOver coroutine starts, so only one of them starts, and once.
	bool LevelEnding;

/// <summary>
/// Nothing runs while another panel is shown, so pause and the end panels stop the timer and the
/// end checks as well as game time.
/// </summary>
void Update () {
		if (GamePanel.activeSelf) {
			ScoreDisplay ();
			TimerF ();
			// Once the slider reaches 0 it stops being refreshed; the game-over test below already
			// fires below 2.
			if (HealthSlider.value > 0) {
				Debug.Log ("Place before Coroutine complete");
				Health ();
			}

			// Completion is tested first, so a frame where both ending conditions hold completes
			// the level.
			if (!LevelEnding && AnimalKilled == TotalAnimal && Timer > 0) {
				// This runs every frame while GamePanel is active, so LevelEnding keeps the
				// coroutine from starting again until the one-second wait ends and the panel switches.
				LevelEnding = true;
				StartCoroutine ("Complete");

			} else if (!LevelEnding && (Timer < 0 || HealthSlider.value < 2)) {
				Debug.Log ("Place before Coroutine gameOver");
				LevelEnding = true;
				StartCoroutine ("GameOver");
			
			}
		
		}
	
	}
	/// <summary>
	/// Adds to Score, which ScoreDisplay shows on the next active frame; a negative value lowers
	/// it.
	/// </summary>
	public void AddSccore(int newValue)
	{
		Score += newValue;
	}
	/// <summary>
	/// Called every frame from Update.
	/// </summary>
	public void ScoreDisplay()
	{
		Scoretext.text = "" + Score;
		AnimalRemanText.text="" + AnimalKilled + " / " + TotalAnimal;
	}

	/// <summary>
	/// During the one-second wait before game over the panel stays active and Timer keeps falling
	/// below zero. Example: Timer -0.3 gives Floor(-0.005) = -1 and Floor(-0.3) = -1, shown as "-1
	/// : -1".
	/// </summary>
	void TimerF()
	{
		// Time.deltaTime is scaled, so with timeScale 0 the timer does not move.
		Timer -= Time.deltaTime;
		// Example: Timer 75.6 gives minutes 1 and seconds floor(15.6) = 15, shown as "1 : 15";
		// seconds are not zero-padded.
		float minutes = Mathf.Floor(Timer / 60f);
		float seconds = Mathf.Floor(Timer % 60f);
	
		Timertext.text = minutes + " : " + seconds;
	}

	public void Health()
	{
		HealthSlider.value = _FPSPlayer.hitPoints; 	}

	/// <summary>
	/// Matches the panel name exactly. Each case shows one panel, hides the other four and sets
	/// Lookpad; an unknown name changes nothing.
	/// </summary>
	public void GamePanelSelect(string Panel)
	{
		switch (Panel) {
		case "GamePanel":
			// The only case that turns time and sound back on.
			Time.timeScale = 1f;
			Audio.Play ();
			AudioListener.volume = 1f;

			GamePanel.SetActive (true);
			PausePanel.SetActive (false);
			CompletePanel.SetActive (false);
			GameOverPanel.SetActive (false);
			LoadingPanel.SetActive (false);
			Lookpad.SetActive (true);
			break;

		case "PausePanel":
			// The ads call comes before timeScale is set to 0.
			AdsManager.Instance.LevelPauseddd();
			Time.timeScale = 0f;
			Audio.PlayOneShot (ButtonPress);
			GamePanel.SetActive (false);
			PausePanel.SetActive (true);
			CompletePanel.SetActive (false);
			GameOverPanel.SetActive (false);
			LoadingPanel.SetActive (false);
			 Lookpad.SetActive (false);
			break;
		// The freeze, the sound and the review prompt happen only while the "isttime" key is
		// absent; when it exists, timeScale is left as it was.
		case "CompletePanel":
			Debug.Log (PlayerPrefs.GetInt ("rateus"));
			if(!PlayerPrefs.HasKey("isttime")){
			Time.timeScale = 0f;
			Audio.PlayOneShot (LevelCompleteSound, 0.7f);
				// Example: level 4 with "rateus" still 0 shows the review panel; odd levels never
				// do, and Rate sets "rateus" to 1, which stops it.
				if(LevelSelection.Levelno%2==0 && PlayerPrefs.GetInt ("rateus")==0){
					Reviewpanel.SetActive (true);
				}
			}
			GamePanel.SetActive (false);
			PausePanel.SetActive (false);
			CompletePanel.SetActive (true);
			GameOverPanel.SetActive (false);
			LoadingPanel.SetActive (false);
			Lookpad.SetActive (false);
			// Uses the "Animal" value the Complete coroutine has just written, so the unlock key
			// matches the animal default chosen there.
			OnLevelComplete (PlayerPrefs.GetString ("Animal"));
			Debug.Log ("yff" + PlayerPrefs.GetString ("Animal"));
			HeadShotTextLComplte.text = "HEAD SHOTS :            " + HeadShots;
			BodyShottextLComplete.text = "BODY SHOTS :            " + BodyShots;
			ScoreTextLComlete.text = "YOUR SCORE :            " + Score;
			break;

		// The GameOver coroutine already set timeScale to 0; this case also flags PlayerDeath and
		// fills the game-over texts.
		case "GameOverPanel":
			Audio.PlayOneShot (GameOverSound, 0.7f);
			OneDeath = false;
			PlayerDeath = true;
			Time.timeScale = 0f;
			GamePanel.SetActive (false);
			PausePanel.SetActive (false);
			CompletePanel.SetActive (false);
			GameOverPanel.SetActive (true);
			LoadingPanel.SetActive (false);
			Lookpad.SetActive (false);
			HeadShotTextGOver.text = "HEAD SHOTS :                               "+ HeadShots;
			BodyShotTextGOver.text = "BODY SHOTS :                               " + BodyShots;
			ScoretextGOver.text = "YOUR SCORE :                             " + Score;
			break;

		// Only swaps panels; the callers start the scene load themselves.
		case "LoadingPanel":
			GamePanel.SetActive (false);
			PausePanel.SetActive (false);
			CompletePanel.SetActive (false);
			GameOverPanel.SetActive (false);
			LoadingPanel.SetActive (true);
			Lookpad.SetActive (false);
			break;
		}
	}
     
	/// <summary>
	/// Reloads the current scene asynchronously, which creates a new instance, so Start runs again.
	/// </summary>
	public void Restart()
	{
		AdsManager.Instance.LevelPauseddd();
		GamePanelSelect ("LoadingPanel");
		Audio.PlayOneShot (ButtonPress);
		Application.LoadLevelAsync (Application.loadedLevel);
	}
	/// <summary>
	/// Set to true only by Next and to false by Menu and Start; it is the only difference between
	/// the two buttons, because both load "Menu".
	/// </summary>
	public static bool NextButtonClicked;
	public void Menu()
	{
		AdsManager.Instance.LevelCompleteee();
		NextButtonClicked = false;
		GamePanelSelect ("LoadingPanel");
		Audio.PlayOneShot (ButtonPress);
		Application.LoadLevelAsync("Menu");
	}
	public void Next()
	{
		AdsManager.Instance.LevelCompleteee();
		NextButtonClicked = true;
		GamePanelSelect ("LoadingPanel");
		Audio.PlayOneShot (ButtonPress);
		Application.LoadLevelAsync("Menu");
	}
	/// <summary>
	/// Restores time, sound and the three controls Start shows, without changing which panel is
	/// visible.
	/// </summary>
	public void playD()
	{
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Lookpad.gameObject.SetActive (true);
		zoombutton.gameObject.SetActive (true);
		Firebutton.gameObject.SetActive (true);
	}
	/// <summary>
	/// Stores "rateus" as 1 so the review panel on even levels is not offered again.
	/// </summary>
	public void  Rate()
	{
		Audio.PlayOneShot (ButtonPress);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.snipergame");
		PlayerPrefs.SetInt ("rateus", 1);
	}


	public void Resume()
	{
		Time.timeScale = 1f;
		Audio.Play ();
		Audio.PlayOneShot (ButtonPress);
		GamePanelSelect ("GamePanel");
	}
	public void Animal()
	{
		
	}

	/// <summary>
	/// Sets the flag for level Levelno+1 under the animal's own prefix. Example: "Bear" on level 3
	/// writes "BRL4" = 1. A level outside 1 to 9 or a name not listed writes nothing.
	/// </summary>
	public void OnLevelComplete(string AnimalSelected)
	{
		switch (AnimalSelected) {
		case "Zebra":
			if(LevelSelection.Levelno==1)
				PlayerPrefs.SetInt ("ZL2", 1);
			else if(LevelSelection.Levelno==2)
				PlayerPrefs.SetInt ("ZL3", 1);

			else if(LevelSelection.Levelno==3)
				PlayerPrefs.SetInt ("ZL4", 1);

			else if(LevelSelection.Levelno==4)
				PlayerPrefs.SetInt ("ZL5", 1);

			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("ZL6", 1);

			else if(LevelSelection.Levelno==6)
				PlayerPrefs.SetInt ("ZL7", 1);

			else if(LevelSelection.Levelno==7)
				PlayerPrefs.SetInt ("ZL8", 1);
			else if(LevelSelection.Levelno==8)
				PlayerPrefs.SetInt ("ZL9", 1);

			else if(LevelSelection.Levelno==9)
				PlayerPrefs.SetInt ("ZL10", 1);

			break;
	
		case "Boar":
			if(LevelSelection.Levelno==1)
				PlayerPrefs.SetInt ("BORL2", 1);
			else if(LevelSelection.Levelno==2)
				PlayerPrefs.SetInt ("BORL3", 1);

			else if(LevelSelection.Levelno==3)
				PlayerPrefs.SetInt ("BORL4", 1);

			else if(LevelSelection.Levelno==4)
				PlayerPrefs.SetInt ("BORL5", 1);

			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("BORL6", 1);

			else if(LevelSelection.Levelno==6)
				PlayerPrefs.SetInt ("BORL7", 1);

			else if(LevelSelection.Levelno==7)
				PlayerPrefs.SetInt ("BORL8", 1);
			else if(LevelSelection.Levelno==8)
				PlayerPrefs.SetInt ("BORL9", 1);

			else if(LevelSelection.Levelno==9)
				PlayerPrefs.SetInt ("BORL10", 1);
			break;

		case "Bear":
			if(LevelSelection.Levelno==1)
				PlayerPrefs.SetInt ("BRL2", 1);
			else if(LevelSelection.Levelno==2)
				PlayerPrefs.SetInt ("BRL3", 1);

			else if(LevelSelection.Levelno==3)
				PlayerPrefs.SetInt ("BRL4", 1);

			else if(LevelSelection.Levelno==4)
				PlayerPrefs.SetInt ("BRL5", 1);

			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("BRL6", 1);

			else if(LevelSelection.Levelno==6)
				PlayerPrefs.SetInt ("BRL7", 1);

			else if(LevelSelection.Levelno==7)
				PlayerPrefs.SetInt ("BRL8", 1);
			else if(LevelSelection.Levelno==8)
				PlayerPrefs.SetInt ("BRL9", 1);

			else if(LevelSelection.Levelno==9)
				PlayerPrefs.SetInt ("BRL10", 1);
			break;
		case "Stag":
			if(LevelSelection.Levelno==1)
				PlayerPrefs.SetInt ("STL2", 1);
			else if(LevelSelection.Levelno==2)
				PlayerPrefs.SetInt ("STL3", 1);

			else if(LevelSelection.Levelno==3)
				PlayerPrefs.SetInt ("STL4", 1);

			else if(LevelSelection.Levelno==4)
				PlayerPrefs.SetInt ("STL5", 1);

			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("STL6", 1);

			else if(LevelSelection.Levelno==6)
				PlayerPrefs.SetInt ("STL7", 1);

			else if(LevelSelection.Levelno==7)
				PlayerPrefs.SetInt ("STL8", 1);
			else if(LevelSelection.Levelno==8)
				PlayerPrefs.SetInt ("STL9", 1);

			else if(LevelSelection.Levelno==9)
				PlayerPrefs.SetInt ("STL10", 1);
			break;
		case "Lion":
			if(LevelSelection.Levelno==1)
				PlayerPrefs.SetInt ("LNL2", 1);
			else if(LevelSelection.Levelno==2)
				PlayerPrefs.SetInt ("LNL3", 1);

			else if(LevelSelection.Levelno==3)
				PlayerPrefs.SetInt ("LNL4", 1);

			else if(LevelSelection.Levelno==4)
				PlayerPrefs.SetInt ("LNL5", 1);

			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("LNL6", 1);

			else if(LevelSelection.Levelno==6)
				PlayerPrefs.SetInt ("LNL7", 1);

			else if(LevelSelection.Levelno==7)
				PlayerPrefs.SetInt ("LNL8", 1);
			else if(LevelSelection.Levelno==8)
				PlayerPrefs.SetInt ("LNL9", 1);

			else if(LevelSelection.Levelno==9)
				PlayerPrefs.SetInt ("LNL10", 1);
			break;
		case "Rhino":
			if(LevelSelection.Levelno==1)
				PlayerPrefs.SetInt ("RNL2", 1);
			else if(LevelSelection.Levelno==2)
				PlayerPrefs.SetInt ("RNL3", 1);

			else if(LevelSelection.Levelno==3)
				PlayerPrefs.SetInt ("RNL4", 1);

			else if(LevelSelection.Levelno==4)
				PlayerPrefs.SetInt ("RNL5", 1);

			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("RNL6", 1);
			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("RNL6", 1);

			else if(LevelSelection.Levelno==6)
				PlayerPrefs.SetInt ("RNL7", 1);

			else if(LevelSelection.Levelno==7)
				PlayerPrefs.SetInt ("RNL8", 1);
			else if(LevelSelection.Levelno==8)
				PlayerPrefs.SetInt ("RNL9", 1);

			else if(LevelSelection.Levelno==9)
				PlayerPrefs.SetInt ("RNL10", 1);
			break;
		case "Elephant":
			if(LevelSelection.Levelno==1)
				PlayerPrefs.SetInt ("ELL2", 1);
			else if(LevelSelection.Levelno==2)
				PlayerPrefs.SetInt ("ELL3", 1);

			else if(LevelSelection.Levelno==3)
				PlayerPrefs.SetInt ("ELL4", 1);

			else if(LevelSelection.Levelno==4)
				PlayerPrefs.SetInt ("ELL5", 1);

			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("ELL6", 1);
			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("ELL6", 1);

			else if(LevelSelection.Levelno==6)
				PlayerPrefs.SetInt ("ELL7", 1);

			else if(LevelSelection.Levelno==7)
				PlayerPrefs.SetInt ("ELL8", 1);
			else if(LevelSelection.Levelno==8)
				PlayerPrefs.SetInt ("ELL9", 1);

			else if(LevelSelection.Levelno==9)
				PlayerPrefs.SetInt ("ELL10", 1);
			break;
		case "Wolf":
			if(LevelSelection.Levelno==1)
				PlayerPrefs.SetInt ("WFL2", 1);
			else if(LevelSelection.Levelno==2)
				PlayerPrefs.SetInt ("WFL3", 1);

			else if(LevelSelection.Levelno==3)
				PlayerPrefs.SetInt ("WFL4", 1);

			else if(LevelSelection.Levelno==4)
				PlayerPrefs.SetInt ("WFL5", 1);

			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("WFL6", 1);
			else if(LevelSelection.Levelno==5)
				PlayerPrefs.SetInt ("WFL6", 1);

			else if(LevelSelection.Levelno==6)
				PlayerPrefs.SetInt ("WFL7", 1);

			else if(LevelSelection.Levelno==7)
				PlayerPrefs.SetInt ("WFL8", 1);
			else if(LevelSelection.Levelno==8)
				PlayerPrefs.SetInt ("WFL9", 1);

			else if(LevelSelection.Levelno==9)
				PlayerPrefs.SetInt ("WFL10", 1);
			break;

		}

	}

    /// <summary>
    /// WaitForSeconds counts scaled time, so a pause during the wait holds back the game-over
    /// panel.
    /// </summary>
    IEnumerator GameOver()
    {
		Debug.Log ("GAmeOver Calling");
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0f;
        GamePanelSelect("GameOverPanel");
    }

    /// <summary>
    /// Reached only once per level because Update sets LevelEnding before starting it.
    /// </summary>
    IEnumerator Complete()
	{
        yield return new WaitForSeconds(1f);
       // With no animal saved, "Zebra" is stored before the panel switch, so OnLevelComplete
       // writes the Zebra unlock flags; a saved animal keeps its own.
       PlayerPrefs.SetString("Animal", PlayerPrefs.GetString("Animal", "Zebra"));
		GamePanelSelect ("CompletePanel");
	}

}
