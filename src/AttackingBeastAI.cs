/*
 * Drives a predator that roams random waypoints, parking at each one, until the player comes
 * within 30 units or a kill sets GameManager.OneDeath. It then runs at the camera and attacks
 * within 10 units. After choosing a branch, Update checks HitBody and calls BodyDeath once it
 * reaches 5. Both death methods count the kill, award points, spawn text and blood, turn AnimalCam
 * on for 4 s through DeathCam and shut the animal down before it is destroyed after 5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;


public class AttackingBeastAI : MonoBehaviour {

    public NavMeshAgent agent;
    public Animation Anim;
    public AudioSource Audio;
    public AudioClip DeathSound;
    public AudioClip RunSound;
    public AudioClip AttackSound;
    public AudioClip IdleSound;

    // For waypoints calculate random point
    public GameObject[] WayPoints;
    public int index;
    /// <summary>
    /// Body-hit counter read each frame. At 5 or more, Update calls BodyDeath.
    /// </summary>
    public int HitBody = 0;
    /// <summary>
    /// Roam timer. It starts between 10 and 20, rises 0.5 a second while walking and falls 1 a
    /// second while parked.
    /// </summary>
    public float AnimTime;
   public float PlayerDistance;

        public TextMesh ShotText;
        public TextMesh ScoreText;
    public GameObject MainCam;
    public BoxCollider HeadCollider;
    GameManager _GameManager;
    public GameObject BloodFX;
    /// <summary>
    /// Switched on for 4 s by DeathCam after a kill.
    /// </summary>
    public Camera AnimalCam;
    public GameObject Totalscore;
    // Use this for initialization
    void Start () {
        MainCam = GameObject.FindWithTag("MainCamera");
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
        PlayerDistance = Vector3.Distance(transform.position, MainCam.transform.position);
        // && binds before ||. The animal roams when no kill has happened and the player is beyond
        // 30, or whenever the player is dead.
        if (GameManager.OneDeath == false && PlayerDistance > 30f || GameManager.PlayerDeath == true)
        {
            // When a waypoint is exactly 5 units away or AnimTime is exactly 10, none of the four
            // cases match and the animal does nothing that frame.
            if (Vector3.Distance(transform.position, WayPoints[index].transform.position) > 5 && AnimTime > 10f)
            {
                agent.SetDestination(WayPoints[index].transform.position);
                walk();
                AnimTime = AnimTime + Time.deltaTime * 0.5f;
            }
            else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) < 5 && AnimTime > 10f)
            {
                {
                    // Parks on arrival and idles while AnimTime falls. Arriving with 14 gives
                    // about 4 s before a new waypoint is drawn.
                    agent.SetDestination(transform.position);
                    AnimTime = AnimTime - Time.deltaTime;
                    Idle1();

                }
            }
            else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) < 5 && AnimTime < 10f)
            {
                // Under 10, a new waypoint is drawn on every frame until the slow rise passes 10,
                // and the last one drawn is walked to.
                AnimTime = AnimTime + Time.deltaTime * 0.5f;
                index = Random.Range(0, WayPoints.Length);
                walk();
                agent.SetDestination(WayPoints[index].transform.position);

            }
            else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) > 5 && AnimTime < 10f)
            {
                AnimTime = AnimTime + Time.deltaTime * 0.5f;
                index = Random.Range(0, WayPoints.Length);
                walk();
                agent.SetDestination(WayPoints[index].transform.position);

            }
            
        }
        else if (GameManager.OneDeath == true || PlayerDistance < 30f)
        {
            // Only while the player is alive: the animal chases the camera beyond 10 units and
            // attacks within 10.
            if (GameManager.PlayerDeath == false)
            {
                // target attack player
                if (Vector3.Distance(transform.position, MainCam.transform.position) > 10f)
                {
                    agent.SetDestination(MainCam.transform.position);
                    Run();
                }
                else if (Vector3.Distance(transform.position, MainCam.transform.position) <= 10f)
                {

                    agent.SetDestination(MainCam.transform.position);
                Attack();
                }
            }
           
        }
        // Checked on every frame after movement. BodyDeath disables this script, so the check
        // fires once.
        if (HitBody >= 5)
        {
            BodyDeath();
        }
    }

    public void Idle1()
    {
        Anim.Play("Idle1");
        agent.speed = 0f;
        Audio.clip = IdleSound;
        if(!Audio.isPlaying)
        Audio.Play();
    }
    public void Idle2()
    {
        Anim.Play("Idle2");
        agent.speed = 0f;
        Audio.clip = IdleSound;
        if (!Audio.isPlaying)
            Audio.Play();
    }
    public void walk()
    {
        Anim.Play("Walk");
        agent.speed = 2f;
        // walk always clears the clip, so walking has no sound of its own.
        Audio.clip = null;
        if (!Audio.isPlaying)
            Audio.Play();
    }
    public void Run()
    {
        Anim.Play("Run");
        Anim["Run"].speed = 1.5f;
        agent.speed = 6f;
        Audio.clip = RunSound;
        if (!Audio.isPlaying)
            Audio.Play();

    }
    public void Attack()
    {
        Audio.clip = AttackSound;
        if (!Audio.isPlaying)
            Audio.Play();
        Anim.Play("Attack");
        agent.speed = 0f;       
        transform.LookAt(MainCam.transform.position);

        // Damage of 12 a second is applied on each frame in range and stops once the health slider
        // is at 0.
        if (_GameManager.HealthSlider.value > 0f)
            _GameManager._FPSPlayer.ApplyDamage(12f * Time.deltaTime);
    }

    /// <summary>
    /// Body-shot kill. It sets OneDeath, counts the kill and the body shot and awards 20.
    /// </summary>
    public void BodyDeath()
    {
        StartCoroutine("DeathCam");
        Audio.clip = null;
        GameManager.OneDeath = true;
        GameManager.AnimalKilled = GameManager.AnimalKilled + 1;
        GameManager.BodyShots = GameManager.BodyShots + 1;
        Anim.Play("Death");
        ShotText.color = Color.yellow;
        ShotText.text = "BODY SHOT";
        Instantiate(ShotText, transform.position, MainCam.transform.rotation);
        Instantiate(BloodFX, transform.position, transform.rotation);
        ScoreText.color = Color.white;
        ScoreText.text = "+20";
        Instantiate(ScoreText, transform.position, MainCam.transform.rotation);
        _GameManager.AddSccore(20);

        agent.speed = 0f;

        GetComponent<Rigidbody>().isKinematic = true;
         Audio.PlayOneShot(DeathSound, 1f);
        GetComponent<AttackingBeastAI>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        HeadCollider.enabled = false;
        Destroy(gameObject, 5f);
    }
    /// <summary>
    /// Head-shot kill with the same steps, counting a head shot and awarding 40.
    /// </summary>
    public void HedDeath()
    {
        StartCoroutine("DeathCam");
        Audio.clip = null;
        GameManager.OneDeath = true;
        GameManager.AnimalKilled = GameManager.AnimalKilled + 1;
        GameManager.HeadShots = GameManager.HeadShots + 1;
        Anim.Play("Death");
        ShotText.color = Color.red;
        ShotText.text = "Head SHOT";
        Instantiate(ShotText, transform.position, MainCam.transform.rotation);
        Instantiate(BloodFX, transform.position, transform.rotation);
        ScoreText.color = Color.green;
        ScoreText.text = "+40";
        Instantiate(ScoreText, transform.position, MainCam.transform.rotation);
        _GameManager.AddSccore(40);
        agent.speed = 0f;

        GetComponent<Rigidbody>().isKinematic = true;
        Audio.PlayOneShot(DeathSound, 1f);
        GetComponent<AttackingBeastAI>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        HeadCollider.enabled = false;
        Destroy(gameObject, 5f);

    }

    /// <summary>
    /// Coroutines keep running after the script is disabled, so the camera turns off again at 4 s,
    /// before the 5 s Destroy.
    /// </summary>
    private  IEnumerator DeathCam()
    {
        AnimalCam.enabled = true;
        yield return new WaitForSeconds(4f);
        AnimalCam.enabled = false;
    }

}
