/*
 * Runs one lion each frame by steering its NavMeshAgent and crossfading animations, choosing from
 * the rate countdown and the player's distance. When the lion reaches the player it starts the
 * GameOver coroutine, which switches GameManager's Panel to the game-over screen. Once Bullet is
 * set from outside, the lion plays its death, adds to Score's static kill count and score, and is
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

/// <summary>
/// Lion state comes from rate, a countdown in seconds: wander while 15 or more, roar between 10 and
/// 15, wander again above 0, then charge; it charges at once when the player is within 10 units. A
/// Bullet value of 1 or more kills it.
/// </summary>
public class LionAI : MonoBehaviour {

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
    /// Holds 1 until the death branch has run, then 2. This makes the kill count once, even though
    /// Bullet stays set.
    /// </summary>
    public int togel = 1;
    // Set when the roar starts and at the first attack, so that the roar, the attack's sound and
    // the GameOver coroutine each start once.
    private bool roared;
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
        // The int overload gives 10 to 29. A start below 15 skips the first wander: for example,
        // 12 goes straight to the roar, and exactly 10 goes to the second wander.
        rate = Random.Range(10, 30);
        index = Random.Range(0, WayPoints.Length);
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.FindWithTag("Player");

        // Replaces any assigned array with ten objects found by name, WayPoint1 to WayPoint10, so
        // later index picks run from 0 to 9.
        WayPoints = new GameObject[10];

        for (int i = 0; i < WayPoints.Length; i++)
        {
            WayPoints[i] = GameObject.Find("WayPoint"+(i+1));
        }
    }
    void Update()
    {
        if (Bullet == 0)
          {
             PlayerDist = Vector3.Distance(transform.position, player.transform.position);
             if(rate >= 15 && PlayerDist >= 10)
             {
                // The countdown only drops while the lion is more than 2 units from its waypoint.
                // On arrival it picks a new random index, which can be the same one.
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
             else if(rate < 15 && rate > 10 && PlayerDist >= 10)
             {
                // Without the flag, a new roar would stack on every frame of this stage, which
                // lasts about 5 seconds of countdown.
                if (!roared) Audio.PlayOneShot(Roar, 0.7f);
                roared = true;
                // Using its own position as the destination, with speed 0, holds the lion in place
                // while it roars.
                agent.SetDestination(transform.position);
                GetComponent<Animation>().CrossFade("roar", 1f);
                agent.speed = 0f;
                rate -= Time.deltaTime;
             }
             else if(rate <= 10 && rate > 0 && PlayerDist >= 10)
             {
                // Unlike the first wander, this stage counts down even while the lion stands at
                // its waypoint, because index is not renewed here.
                agent.SetDestination(WayPoints[index].transform.position);
                GetComponent<Animation>().CrossFade("walk", 1f);
                agent.speed = 1f;
                rate -= Time.deltaTime;
             }
             else if(rate <= 0 || PlayerDist < 10)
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
        else if (Bullet >= 1 && togel == 1 )
        {
            GetComponent<Animation>().CrossFade("death", 1f);
            agent.speed = 0f;

            GetComponent<Rigidbody>().isKinematic = true;
            Score.LionKilled = Score.LionKilled + 1;

            Score.score = Score.score + 5;

            Audio.PlayOneShot(DeathSound, 0.7f);

            Destroy(this.gameObject, 6);
            togel = 2;
        }
    }
    IEnumerator GameOver()
    {
        // WaitForSeconds uses scaled time, and time is still running at this point. Afterwards
        // this needs an object named GameManager that carries that component.
        yield return new WaitForSeconds(2);
        GameObject.Find("GameManager").GetComponent<GameManager>().Panel = "GameOverPanel";
        if (Advertisement.isReady())
        {
            Advertisement.Show();
        }
    }

}
