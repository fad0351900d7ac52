/*
 * Drives one predator with a NavMeshAgent. Each frame Update either roams between random waypoints
 * or goes after the object in CrocodileAttack, and small state methods set the animation, agent
 * speed and sound. The static flags on GameManager steer that choice: Start clears OneDeath, both
 * death methods set it, and PlayerDeath sends the animal back to roaming. PlayerDistance is a
 * public field that this class only reads. On its first attack the animal kills the target through
 * OtherAnimalAI and drops it at p.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class AttackingAI : MonoBehaviour {

    public NavMeshAgent agent;
    public Animation Anim;
    public GameObject CrocodileAttack;
    public AudioSource Audio;
    public AudioClip DeathSound;
    public AudioClip RunSound;
    public AudioClip Attacksound;
    public AudioClip IdleSound;

    // For waypoints calculate random point
    public GameObject[] WayPoints;
    /// <summary>
    /// Index of the current roam target in WayPoints. It is redrawn at random whenever AnimTime is
    /// under 10.
    /// </summary>
    public int index;
    /// <summary>
    /// Roam timer. It starts between 10 and 20, rises 0.5 a second while walking and falls 1 a
    /// second while parked at a waypoint.
    /// </summary>
    public float AnimTime;
    public float PlayerDistance;

    public Text ShotText;
    public Text ScoreText;
    public GameObject MainCam;
    public BoxCollider HeadCollider;
    public GameObject BloodFX;
    GameManager _GameManager;
    public GameObject[] points;
    public GameObject p;
    /// <summary>
    /// Makes Attack kill and destroy the target only on the first attack frame.
    /// </summary>
    public bool onceDeath = true;
    // Use this for initialization
    void Start () {
        MainCam = GameObject.FindWithTag("MainCamera");
        _GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        AnimTime = Random.Range(10f, 20f);
        GameManager.OneDeath = false;
        index = Random.Range(0, WayPoints.Length);

        // Rebuilds the waypoints from objects named W1 to W20 and replaces any array set in the
        // inspector. A name that isn't found leaves a null entry.
        WayPoints = new GameObject[20];
        for (int i = 0; i < WayPoints.Length; i++)
        {
            WayPoints[i] = GameObject.Find("W" + (i + 1));
        }

        points = new GameObject[5];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = GameObject.Find("P" + (i + 1));
        }
    }

    // Update is called once per frame
    void Update()
    {

        // && binds tighter than ||. The animal roams when no kill has happened and the player is
        // beyond 30 units, or whenever the player is dead.
        if (GameManager.OneDeath == false && PlayerDistance > 30f || GameManager.PlayerDeath == true)
        {
            // The four waypoint cases split on 5 units and AnimTime 10. Arriving with AnimTime 12,
            // the animal parks for about 2 s before a new waypoint is drawn.
            if (Vector3.Distance(transform.position, WayPoints[index].transform.position) > 5 && AnimTime > 10f)
            {
                agent.SetDestination(WayPoints[index].transform.position);
                walk();
                AnimTime = AnimTime + Time.deltaTime * 0.5f;
            }
            else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) < 5 && AnimTime > 10f)
            {
                {
                    agent.SetDestination(transform.position);
                    AnimTime = AnimTime - Time.deltaTime;
                    walk();
                }
            }
            else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) < 5 && AnimTime < 10f)
            {
                // Under 10, a new waypoint is drawn on every frame until the 0.5-a-second rise
                // lifts AnimTime past 10. The last waypoint drawn is then the one walked to.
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
            else if (Vector3.Distance(transform.position, CrocodileAttack.transform.position) > 10f)
            {
                // The four cases above take every other value, so this chase runs only when a
                // waypoint is exactly 5 units away or AnimTime is exactly 10.
                agent.SetDestination(CrocodileAttack.transform.position);
                    Run();
            }
            else if (Vector3.Distance(transform.position, CrocodileAttack.transform.position) <= 10f)
            {

                agent.SetDestination(CrocodileAttack.transform.position);
                Attack();
            }
       }
            else if (GameManager.OneDeath == true || PlayerDistance < 30f)
            {
            // Chase and attack need a living player and a target that is set. Beyond 10 units the
            // animal runs, and within 10 it attacks.
            if (GameManager.PlayerDeath == false)
            {
                /// target attack player
                if (CrocodileAttack != null)
                {
                    if (Vector3.Distance(transform.position, CrocodileAttack.transform.position) > 10f)
                    {
                        agent.SetDestination(CrocodileAttack.transform.position);
                        Run();
                    }
                    else if (Vector3.Distance(transform.position, CrocodileAttack.transform.position) <= 10f)
                    {
                        agent.SetDestination(CrocodileAttack.transform.position);
                        Attack();
                    }
                }
            }

        }

    }

    public void Idle1()
    {
        Anim.Play("Idle1");
        // The idle and attack states set speed 0, so the agent holds still even while a
        // destination is set.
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
        // playing finishes first.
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
    /// Called every frame while in range: sound and animation restart only when idle, but player
    /// damage of 12 a second is applied each frame.
    /// </summary>
    public void Attack()
    {
        Audio.clip = Attacksound;
        if (!Audio.isPlaying)
            Audio.Play();
        Anim.Play("Attack");
        agent.speed = 0f;
        transform.LookAt(CrocodileAttack.transform.position);

        // Runs the target's BodyDeath once, moves the target to the AttackHead-tagged object and
        // then to p, where it ends up, and destroys it after 5 s. With no object tagged AttackHead
        // the tag lookup returns null and the line throws.
        if (onceDeath)
        {
            onceDeath = false;
            CrocodileAttack.GetComponent<OtherAnimalAI>().BodyDeath();

            CrocodileAttack.transform.position = GameObject.FindGameObjectWithTag("AttackHead").transform.position;

            CrocodileAttack.transform.position = p.transform.position;

            Destroy(CrocodileAttack.gameObject , 5f);

        }

            if (_GameManager.HealthSlider.value > 0f)
            _GameManager._FPSPlayer.ApplyDamage(12f * Time.deltaTime);
    }

    /// <summary>
    /// Body-shot kill. It sets OneDeath, which the shown AI classes read as the signal to chase. It
    /// also counts the kill and the body shot, writes the text on the existing labels and awards
    /// 20.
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
        Instantiate(BloodFX, transform.position, transform.rotation);
        ScoreText.color = Color.white;
        ScoreText.text = "+20";
        _GameManager.AddSccore(20);

        agent.speed = 0f;

        // A kinematic body, the disabled script and both colliders off stop movement, Update and
        // further hits until the destroy 5 s later.
        GetComponent<Rigidbody>().isKinematic = true;
        Audio.PlayOneShot(DeathSound, 1f);
        GetComponent<AttackingAI>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        HeadCollider.enabled = false;
        Destroy(gameObject, 5f);
    }
    /// <summary>
    /// Head-shot kill with the same shutdown, but it counts a head shot, awards 40 and spawns
    /// copies of both labels at the animal, turned to the camera's rotation.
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
        ScoreText.color = Color.green;
        ScoreText.text = "+40";
        Instantiate(ScoreText, transform.position, MainCam.transform.rotation);
        _GameManager.AddSccore(40);
        agent.speed = 0f;

        GetComponent<Rigidbody>().isKinematic = true;
        Audio.PlayOneShot(DeathSound, 1f);
        GetComponent<AttackingAI>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        HeadCollider.enabled = false;
        Destroy(gameObject, 5f);

    }
}
