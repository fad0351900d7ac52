/*
 * Moves a non-target animal between randomly picked waypoints on the NavMesh, alternating walking
 * and idling, until BodyDeath stops it. AnimTime works as a timer: it rises while the animal walks
 * and falls while it idles at a waypoint. Each frame, AnimTime compared with 10 and the 5-unit
 * distance check choose one of four branches. BodyDeath shows red popups and adds no score.
 */
using UnityEngine;

public class OtherAnimalAI : MonoBehaviour {
	
	public UnityEngine.AI.NavMeshAgent agent;
	public Animation Anim;
	public AudioSource Audio;
	public AudioClip DeathSound;
	public GameObject[] WayPoints;
	public int index;
	public float AnimTime;
	public TextMesh ShotText;
	public TextMesh ScoreText;
	public GameObject MainCam;
	public GameObject BloodFX;

	GameManager _GameManager;

	/// <summary>
	/// Set by BodyDeath; it halts the wandering of this animal alone.
	/// </summary>
	public bool Death;
	void Start () {
		Death = false;
		MainCam = GameObject.FindWithTag("MainCamera");
		_GameManager= GameObject.Find("GameManager").GetComponent<GameManager>();
		
		// Starting above 10 makes the first frames walk toward the first random waypoint instead
		// of drawing a new one.
		AnimTime = Random.Range(10.0f, 20.0f);
		WayPoints = new GameObject[7];
		for(int i=0; i< WayPoints.Length; i++)
		{
			// The scene must contain objects named P1 to P7; a missing one leaves a null entry
			// that Update dereferences.
			WayPoints[i] = GameObject.Find("P"+(i+1));
		}
		index= Random.Range(0, WayPoints.Length);
	}
	void Update () {
		if(Death == false)
		{
			// Walking adds 0.5 per second and idling subtracts 1 per second, so an idle lasts
			// AnimTime minus 10 seconds. Starting at 14 and walking 8 seconds gives 18, then 8
			// seconds of idling. At exactly 5 units, or an AnimTime of exactly 10, no branch runs
			// that frame.
			if(Vector3.Distance(transform.position, WayPoints[index].transform.position) > 5 && AnimTime > 10)
			{
				agent.SetDestination(WayPoints[index].transform.position);
				walk();
				AnimTime = AnimTime +(Time.deltaTime*0.5f);
			}
			else if(Vector3.Distance(transform.position, WayPoints[index].transform.position) < 5 && AnimTime > 10)
			{
				agent.SetDestination(transform.position);
				AnimTime = AnimTime -(Time.deltaTime*1f);
				Idle1();
			}
			else if(Vector3.Distance(transform.position, WayPoints[index].transform.position) < 5 && AnimTime < 10)
			{
				AnimTime = AnimTime +(Time.deltaTime*0.5f);
				 // While AnimTime is below 10, a new waypoint is drawn every frame until the
				 // 0.5-per-second increase lifts it past 10. The draw may repeat the current
				 // index.
				 index= Random.Range(0, WayPoints.Length);
				 walk();
				 agent.SetDestination(WayPoints[index].transform.position);
			}
			else if(Vector3.Distance(transform.position, WayPoints[index].transform.position) > 5 && AnimTime < 10)
			{
				AnimTime = AnimTime +(Time.deltaTime*0.5f);
				index= Random.Range(0, WayPoints.Length);
				walk();
				agent.SetDestination(WayPoints[index].transform.position);
			}
		}
		
	}
	public void Idle1()
	{
		Anim.Play("Idle1");
		agent.speed =0;
	}
	public void Idle2()
	{
		Anim.Play("Idle2");
		agent.speed =0;
	}
	public void walk()
	{
		Anim.Play("Walk");
		agent.speed =2;
	}
	public void Run()
	{
		Anim.Play("Run");
		Anim["Run"].speed = 1.5f;
		agent.speed =6;
	}
	public void BodyDeath()
    {
		Death = true;
		Anim.Play("Death");

		ShotText.color = Color.red;
		ShotText.text = "Ooop! YOU HAVE NOT KILLED THE SELECTED ANIMAL ";
		Instantiate(ShotText, transform.position, MainCam.transform.rotation);
		Instantiate(BloodFX, transform.position, transform.rotation);
		
		ScoreText.color = Color.red;
		// Only ScoreText's color changes here, so the clone shows whatever text the ScoreText
		// object already holds.
		Instantiate(ScoreText, transform.position, MainCam.transform.rotation);
		
		
		agent.speed =0;
		GetComponent<Rigidbody>().isKinematic=true;
		Audio.PlayOneShot(DeathSound, 1f);
		GetComponent<BoxCollider>().enabled = false;
		// Disabling this component stops Update, so the animal stays where it fell; nothing here
		// destroys the object.
		GetComponent<OtherAnimalAI>().enabled = false;
	}
}
