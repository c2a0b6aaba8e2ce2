using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Brings the lions in waves: once TimeBetweenWaves scaled seconds have run out, wave N copies Lion N
/// times, one at each spawn point in turn. The countdown to the next wave starts once every lion of the
/// last wave is gone. GameManager reads NextWave, the number of the wave to come.
/// </summary>
public class WaveSpawner : MonoBehaviour {

    public GameObject Lion;
    public GameObject[] SpawnPoints;
    public float TimeBetweenWaves = 5f;
    public int NextWave = 1;

    private float countdown;
    private List<GameObject> lions = new List<GameObject>();

    void Start () {
        countdown = TimeBetweenWaves;
    }

	// Update is called once per frame
	void Update () {

        foreach (GameObject lion in lions)
        {
            if (lion)
            {
                return;
            }
        }

        countdown -= Time.deltaTime;
        if (countdown <= 0)
        {
            lions.Clear();
            for (int i = 0; i < NextWave; i++)
            {
                GameObject lion = (GameObject)Instantiate(Lion);
                lion.transform.position = SpawnPoints[i % SpawnPoints.Length].transform.position;
                lion.SetActive(true);
                lions.Add(lion);
            }
            NextWave++;
            countdown = TimeBetweenWaves;
        }
	}
}
