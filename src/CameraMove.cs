using UnityEngine;

/// <summary>
/// Moves the camera around four points p1 to p4, heading for the point after the last one it came
/// within 1 unit of.
/// </summary>
public class CameraMove : MonoBehaviour {

    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject Cam;
    public float speed; 
    private GameObject next;

    void Start () {
        transform.position = Vector3.Lerp (transform.position, p1.transform.position, Time.deltaTime); 
    }
	
	// Update is called once per frame
	void Update () {

        // The branches test p1 first, so if two points lie within 1 unit of each other, the
        // earlier one wins.
        if (Vector3.Distance(transform.position, p1.transform.position) < 1)
        {
            next = p2;
        }
        else if (Vector3.Distance(transform.position, p2.transform.position) < 1)
        {
            next = p3;
        }
        else if (Vector3.Distance(transform.position, p3.transform.position) < 1)
        {
            next = p4;
        }
        else if (Vector3.Distance(transform.position, p4.transform.position) < 1)
        {
            next = p1;
        }
        if (next) transform.position = Vector3.MoveTowards(transform.position, next.transform.position, speed * Time.deltaTime);
	}
}
