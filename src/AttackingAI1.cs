/*
 * Drives a predator that idles at a distance and runs at the player once they are within 30 units
 * or a kill has set GameManager.OneDeath. Update measures PlayerDistance to the main camera each
 * frame and picks idle, run or attack, and the state methods set the animation, agent speed and
 * sound. Both death methods count the kill, award points, show ScoreAnim for 2 s and shut the
 * animal down before it is destroyed after 3 s.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class AttackingAI1: MonoBehaviour {

    public NavMeshAgent agent;
    public Animation Anim;
    public AudioSource Audio;
    public AudioClip DeathSound;
    public AudioClip RunSound;
    public AudioClip Attacksound;
    public AudioClip IdleSound;

    // For waypoints calculate random point
    public GameObject[] WayPoints;
    public int index;
    public float AnimTime;
    public float PlayerDistance;

    public Text ShotText;
    public Text ScoreText;
    public GameObject MainCam;
    public BoxCollider HeadCollider;
    GameManager _GameManager;
    public GameObject BloodFX;
    /// <summary>
    /// Hidden in Start, shown on death, and hidden again by scoretext 2 s later.
    /// </summary>
    public GameObject ScoreAnim;
    // Use this for initialization
    void Start () {
        MainCam = GameObject.FindWithTag("MainCamera");
        ScoreAnim.gameObject.SetActive(false);
        _GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        AnimTime = Random.Range(10f, 20f);
        GameManager.OneDeath = false;
        index = Random.Range(0, WayPoints.Length);

        // Rebuilds the waypoints from objects named W1 to W20. A name that isn't found leaves a
        // null entry.
        WayPoints = new GameObject[20];
        for (int i = 0; i < WayPoints.Length; i++)
        {
            WayPoints[i] = GameObject.Find("W" + (i + 1));
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Distance to the main camera, which every choice below uses as the player's position.
        PlayerDistance = Vector3.Distance(transform.position, MainCam.transform.position);

        // With no kill and the player beyond 30, the animal idles in place while AnimTime is above
        // 10 and the waypoint is over 5 away, and AnimTime drains 0.5 a second. AnimTime 16 gives
        // 12 s of idling, after which this branch does nothing.
        if (GameManager.OneDeath == false && PlayerDistance > 30)
        {
            if(Vector3.Distance(transform.position, WayPoints[index].transform.position) > 5 && AnimTime > 10f)
            {
                agent.SetDestination(transform.position);
                Idle1();
                AnimTime = AnimTime - Time.deltaTime * 0.5f;
            }

        } else if (GameManager.OneDeath == true || PlayerDistance < 30f)
        {
            // Runs at the camera between 5 and 50 units and attacks within 5. If OneDeath is set
            // and the player is 50 or more away, neither case applies and the animal is left as it
            // is.
            if (GameManager.PlayerDeath == false)
            {
                // target attack player
                if (Vector3.Distance(transform.position, MainCam.transform.position) > 5f && Vector3.Distance(transform.position, MainCam.transform.position) < 50f)
                {
                    agent.SetDestination(MainCam.transform.position);
                    Run();
                }
                else if (Vector3.Distance(transform.position, MainCam.transform.position) <= 5f)
                {

                    agent.SetDestination(MainCam.transform.position);
                    Attack();
                }
            }

        }

    }

    public void Idle1()
    {
        Anim.Play("Idle1");
        agent.speed = 0f;
        Audio.clip = IdleSound;
        if (!Audio.isPlaying)
            Audio.Play();
    }
    public void Idle2()
    {
        Anim.Play("Idle2");
        agent.speed = 0f;
        // The idle clip is swapped in only when the source is silent, so a sound that is already
        // playing finishes.
        if (!Audio.isPlaying)
        {
            Audio.clip = IdleSound;
            Audio.Play();
        }

    }
    public void walk()
    {
        Anim.Play("Walk");
        agent.speed = 2f;
        
        if (!Audio.isPlaying)
            Audio.clip = null;
    }
    public void Run()
    {
        Anim.Play("Run");
        // The run animation plays at 1.5 times its speed, with the agent moving at 6.
        Anim["Run"].speed = 1.5f;
        agent.speed = 6f;
        Audio.clip = RunSound;
        if (!Audio.isPlaying)
            Audio.Play();

    }
    /// <summary>
    /// Runs every frame within 5 units, so the damage of 12 a second goes on until health reaches 0.
    /// </summary>
    public void Attack()
    {
        Audio.clip = Attacksound;
        if (!Audio.isPlaying)
            Audio.Play();
        Anim.Play("Attack");
        agent.speed = 0f;
        transform.LookAt(MainCam.transform.position);

        if (_GameManager.HealthSlider.value > 0f)
            _GameManager._FPSPlayer.ApplyDamage(12f * Time.deltaTime);
    }

    /// <summary>
    /// Body-shot kill. It sets the shared OneDeath flag, counts the kill and the body shot, spawns
    /// label copies and blood at the animal and awards 20.
    /// </summary>
    public void BodyDeath()
    {
        Audio.clip = null;
        GameManager.OneDeath = true;
        GameManager.AnimalKilled = GameManager.AnimalKilled + 1;
        GameManager.BodyShots = GameManager.BodyShots + 1;
        Anim.Play("Death");
        ShotText.color = Color.yellow;
        ShotText.text = "BODY SHOT";
        Instantiate(ShotText, transform.position, MainCam.transform.rotation);
        Instantiate(BloodFX , transform.position , transform.rotation);        
        ScoreText.color = Color.red;
        ScoreText.text = "+20";
        ScoreAnim.gameObject.SetActive(true);
        // Calls scoretext by name after 2 s to hide ScoreAnim, which falls inside the 3 s before
        // Destroy.
        Invoke("scoretext", 2f);
        Instantiate(ScoreText, transform.position, MainCam.transform.rotation);
        _GameManager.AddSccore(20);

        agent.speed = 0f;

        GetComponent<Rigidbody>().isKinematic = true;
        // A volume scale of 2 doubles the death clip's level.
        Audio.PlayOneShot(DeathSound, 2f);
        // Disabling this script stops Update. With a kinematic body and the colliders off, the
        // animal can't move or be hit again.
        GetComponent<AttackingAI1>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        HeadCollider.enabled = false;
            
        Destroy(gameObject, 3f);
    }
    /// <summary>
    /// Head-shot kill with the same steps as BodyDeath, but it counts a head shot. The award here
    /// is also 20.
    /// </summary>
    public void HedDeath()
    {
        Audio.clip = null;
        GameManager.OneDeath = true;
        GameManager.AnimalKilled = GameManager.AnimalKilled + 1;
        GameManager.HeadShots = GameManager.HeadShots + 1;
        Anim.Play("Death");
        ShotText.color = Color.red;
        ShotText.text = "Head SHOT";
        Instantiate(ShotText, transform.position, MainCam.transform.rotation);
        Instantiate(BloodFX, transform.position, transform.rotation);
        ScoreAnim.gameObject.SetActive(true);
        Invoke("scoretext", 2f);
        ScoreText.color = Color.green;
        ScoreText.text = "+20";
        Instantiate(ScoreText, transform.position, MainCam.transform.rotation);
        _GameManager.AddSccore(20);
        agent.speed = 0f;

        GetComponent<Rigidbody>().isKinematic = true;
        Audio.PlayOneShot(DeathSound, 2f);
        GetComponent<AttackingAI1>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        HeadCollider.enabled = false;
        Destroy(gameObject, 3f);
    }

    /// <summary>
    /// The target of Invoke, so its name must match the string passed there.
    /// </summary>
    void scoretext()
    {
        ScoreAnim.gameObject.SetActive(false);
    }
}
