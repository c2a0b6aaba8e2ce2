/*
 * Runs a lion that wanders between named waypoints while its countdown lasts, then chases the
 * player with its NavMeshAgent and starts the GameOver coroutine on reaching them. Killing it adds
 * to Score's static counters and destroys it after 6 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

/// <summary>
/// Level 2 lion: the same as LionAI without the roar stage; it wanders while rate is 0 or more,
/// then charges, or at once when the player is within 10 units.
/// </summary>
public class LionAI1 : MonoBehaviour {

    public GameObject player;
    public NavMeshAgent agent;
    public GameObject[] WayPoints;
    private int index;
    public int Bullet;

    public float PlayerDist;
    public float rate;

    public AudioClip Roar;
    public AudioClip DeathSound;
    public AudioClip GameOverSound;
    public AudioSource Audio;

    /// <summary>
    /// Becomes 2 after the death branch runs, so the kill and score are added once even though
    /// Bullet stays at 1 or more.
    /// </summary>
    public int togel = 1;
    // Set by the first attack, so that its sound and the GameOver coroutine start once.
    private bool attacked;

    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }

        Audio = GetComponent<AudioSource>();
        // The int overload gives 10 to 29 seconds of walking before the charge. For example, 20
        // means 20 seconds spent more than 2 units from a waypoint.
        rate = Random.Range(10, 30);
        index = Random.Range(0, WayPoints.Length);
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.FindWithTag("Player");

        // Rebuilt with ten objects found by name, WayPoint1 to WayPoint10, so later index picks
        // run from 0 to 9.
        WayPoints = new GameObject[10];

        for (int i = 0; i < WayPoints.Length; i++)
        {
            WayPoints[i] = GameObject.Find("WayPoint" + (i + 1));
        }
    }
    void Update()
    {
        if (Bullet == 0)
        {
            PlayerDist = Vector3.Distance(transform.position, player.transform.position);
            // At exactly 0 the lion still wanders. Only a negative rate or a player within 10
            // units reaches the charge.
            if (rate >= 0 && PlayerDist >= 10)
            {
                // Time spent within 2 units of the waypoint does not count down; that frame only
                // picks a new random index.
                if (Vector3.Distance(transform.position, WayPoints[index].transform.position) > 2)
                {
                    agent.SetDestination(WayPoints[index].transform.position);
                    GetComponent<Animation>().CrossFade("walk", 1f);
                    agent.speed = 1f;
                    rate -= Time.deltaTime;
                }
                else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) <= 2)
                {
                    index = Random.Range(0, WayPoints.Length);
                }
            }
            else if (rate <= 0 || PlayerDist < 10)
            {
                if (Vector3.Distance(transform.position, player.transform.position) > 7)
                {
                    agent.SetDestination(player.transform.position);
                    GetComponent<Animation>().CrossFade("run", 1f);
                    agent.speed = 6f;
                }
                else if (Vector3.Distance(transform.position, player.transform.position) <= 7 && !attacked)
                {
                    agent.SetDestination(player.transform.position);
                    GetComponent<Animation>().CrossFade("jumpAttack", 1f);
                    agent.speed = 0f;
                    Audio.PlayOneShot(GameOverSound, 0.7f);
                    attacked = true;
                    StartCoroutine("GameOver");
                }
            }
        }
        else if (Bullet >= 1 && togel == 1)
        {
            GetComponent<Animation>().CrossFade("death", 1f);
            agent.speed = 0f;

            GetComponent<Rigidbody>().isKinematic = true;
            Score.LionKilled = Score.LionKilled + 1;

            Score.score = Score.score + 5;

            Audio.PlayOneShot(DeathSound, 0.7f);

            // Destroy is delayed by 6 seconds.
            Destroy(this.gameObject, 6);
            togel = 2;
        }
    }
    IEnumerator GameOver()
    {
        // Scaled time is still running, so this waits 2 seconds before GameManager's game-over
        // layout sets Time.timeScale to 0.
        yield return new WaitForSeconds(2);
        GameObject.Find("GameManager").GetComponent<GameManager>().Panel = "GameOverPanel";
        if (Advertisement.isReady())
        {
            Advertisement.Show();
        }
    }

}
