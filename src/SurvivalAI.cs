/*
 * Drives a target animal around twenty waypoints with the same AnimTime walk-and-idle timer. It
 * switches to running while the main camera is within 40 units or once any target has died. The
 * static GameManager.OneDeath links all instances: each Start clears it and both death methods set
 * it. BodyDeath and HedDeath differ in score, popup text and colors, and the GameManager counter
 * they raise. Both disable the colliders and this component, then destroy the object after five
 * seconds.
 */
using UnityEngine;

public class SurvivalAI : MonoBehaviour {

	public UnityEngine.AI.NavMeshAgent agent;
	public Animation Anim;
	public AudioSource Audio;
	public AudioClip DeathSound, RunSound, IdleSound;
	public GameObject[] WayPoints;
	public int index;
	public float AnimTime, PlayerDistance;
	public TextMesh ShotText;
	public TextMesh ScoreText;
	public GameObject MainCam;
	public BoxCollider HeadCollider;
	public GameObject BloodFX;

	GameManager _GameManager;
	void Start () {
		_GameManager= GameObject.Find("GameManager").GetComponent<GameManager>();
		MainCam = GameObject.FindWithTag("MainCamera");
		
		AnimTime = Random.Range(10.0f, 20.0f);
		// Every instance clears this shared flag in Start, so an animal spawned after a kill
		// returns distant survivors to walking.
		GameManager.OneDeath = false;
		WayPoints = new GameObject[20];
		for(int i=0; i< WayPoints.Length; i++)
		{
			// The scene must hold objects named W1 to W20; a missing one leaves a null entry that
			// Update dereferences.
			WayPoints[i] = GameObject.Find("W"+(i+1));
		}
		index= Random.Range(0, WayPoints.Length);
	}
	void Update () 
	{
		// This camera distance is recomputed every frame and decides between walking and running.
		PlayerDistance = Vector3.Distance(transform.position, MainCam.transform.position);

		// At exactly 40 units with OneDeath false, neither this branch nor the running branch
		// executes that frame.
		if(GameManager.OneDeath== false  &&  PlayerDistance > 40)
		{
			if (Vector3.Distance (transform.position, WayPoints [index].transform.position) > 4 && AnimTime > 10) 
			{
				agent.SetDestination (WayPoints [index].transform.position);
				walk ();
				AnimTime = AnimTime + (Time.deltaTime * 0.5f);
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) <= 4 && AnimTime > 10) 
			{
				agent.SetDestination (transform.position);
				AnimTime = AnimTime - (Time.deltaTime * 1f);
				Idle1 ();
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) <= 4  && AnimTime < 10) 
			{
				AnimTime = AnimTime + (Time.deltaTime * 0.5f);
				index = Random.Range (0, WayPoints.Length);
				walk ();
				agent.SetDestination (WayPoints [index].transform.position);
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) > 4  && AnimTime < 10) 
			{
				AnimTime = AnimTime + (Time.deltaTime * 0.5f);
				index = Random.Range (0, WayPoints.Length);
				walk ();
				agent.SetDestination (WayPoints [index].transform.position);
			}
		}
		else if(GameManager.OneDeath== true  || PlayerDistance < 40)
		{
			// These are the same four AnimTime cases as the calm branch, but moving uses Run at
			// speed 8. The idle case keeps the old destination and relies on Idle1 stopping the
			// agent.
			if (Vector3.Distance (transform.position, WayPoints [index].transform.position) > 4 && AnimTime > 10) 
			{
				agent.SetDestination (WayPoints [index].transform.position);
				Run ();
				AnimTime = AnimTime + (Time.deltaTime * 0.5f);
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) <= 4 && AnimTime > 10) 
			{
				Idle1 ();
				AnimTime = AnimTime - (Time.deltaTime * 1f);
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) <= 4 && AnimTime < 10) 
			{
				AnimTime = AnimTime + (Time.deltaTime * 0.5f);
				index = Random.Range (0, WayPoints.Length);
				Run ();
				agent.SetDestination (WayPoints [index].transform.position);
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) > 4 && AnimTime < 10) 
			{
				AnimTime = AnimTime + (Time.deltaTime * 0.5f);
				index = Random.Range (0, WayPoints.Length);
				Run ();
				agent.SetDestination (WayPoints [index].transform.position);
			}
		}
	}
	public void Idle1()
	{
		Anim.Play("Idle1");
		agent.speed =0;
		agent.Stop();
		// With no clip assigned, Play produces no sound, so walking and idling are silent.
		Audio.clip = null;
		if(!Audio.isPlaying){
			Audio.Play();
		}
	}
	public void Idle2()
	{
		Anim.Play("Idle2");
		agent.speed =0;
		agent.Stop();
		
		Audio.clip = null;
		if(!Audio.isPlaying){
			Audio.Play();
		}
	}
	public void walk()
	{
		Anim.Play("Walk");
		agent.speed =2;
		agent.Resume();
		
		Audio.clip = null;
		if(!Audio.isPlaying){
			Audio.Play();
		}
	}
	public void Run()
	{
		Anim.Play("Run");
		Anim["Run"].speed = 1.5f;
		agent.speed =8;
		agent.Resume();
		
		// The run sound starts only when nothing is playing, so calling Run every frame does not
		// restart it.
		Audio.clip = RunSound;
		if(!Audio.isPlaying){
			Audio.Play();
		}
	}
	public void BodyDeath()
	{
		// Setting the shared flag makes every surviving SurvivalAI take the running branch from
		// its next Update.
		GameManager.OneDeath= true;
		GameManager.AnimalKilled++;
		GameManager.BodyShots++;
		Anim.Play("Death");

		ShotText.color = Color.yellow;
		ShotText.text = "BODY SHOT";
		Instantiate(ShotText, transform.position, MainCam.transform.rotation);
		Instantiate(BloodFX, transform.position, transform.rotation);
		
		ScoreText.color = Color.white;
		ScoreText.text = "+10";
		Instantiate(ScoreText, transform.position, MainCam.transform.rotation);
		// A body shot scores 10, against 20 for a head shot in HedDeath.
		_GameManager.AddSccore(10);
		
		agent.speed =0;
		agent.Stop();
		GetComponent<Rigidbody>().isKinematic=true;
		Audio.PlayOneShot(DeathSound, 1f);
		GetComponent<SurvivalAI>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;
		// Both the body and head colliders are switched off, so further hits cannot register on
		// this animal before it is removed.
		HeadCollider.enabled = false;
		
		// The object stays 5 seconds after death, while the death animation and sound play, before
		// it is removed.
		Destroy(gameObject, 5);
		
		
	}
	/// <summary>
	/// Mirrors BodyDeath but raises HeadShots, uses red and green popups and adds 20 points.
	/// </summary>
	public void HedDeath()
	{
		GameManager.OneDeath= true;
		GameManager.AnimalKilled++;
		GameManager.HeadShots++;
		Anim.Play("Death");

		ShotText.color = Color.red;
		ShotText.text = "Head SHOT";
		Instantiate(ShotText, transform.position, MainCam.transform.rotation);
		Instantiate(BloodFX, transform.position, transform.rotation);
		
		ScoreText.color = Color.green;
		ScoreText.text = "+20";
		Instantiate(ScoreText, transform.position, MainCam.transform.rotation);
		_GameManager.AddSccore(20);
		agent.speed =0;
		agent.Stop();
		GetComponent<Rigidbody>().isKinematic=true;
		Audio.PlayOneShot(DeathSound, 1f);
		GetComponent<SurvivalAI>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;
		HeadCollider.enabled = false;
		Destroy(gameObject, 5);
	}
}
