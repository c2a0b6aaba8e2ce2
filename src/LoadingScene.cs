using UnityEngine;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Clears a pause left over from the previous scene and keeps time running while loading.
        Time.timeScale = 1;
        // Spins a fixed 2 degrees per frame, so the speed follows frame rate.
        transform.Rotate(0, 0, -2);
        
	}
}
