using UnityEngine;

/// <summary>
/// Moves the camera around four points p1 to p4, advancing only while it sits within 1 unit of one
/// of them.
/// </summary>
public class CameraMove : MonoBehaviour {

    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject Cam;
    public float speed; 

    void Start () {
        transform.position = Vector3.Lerp (transform.position, p1.transform.position, Time.deltaTime); 
    }
	
	// Update is called once per frame
	void Update () {

        // The branches test p1 first, so if two points lie within 1 unit of each other, the
        // earlier one wins.
        if (Vector3.Distance(transform.position, p1.transform.position) < 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, p2.transform.position, speed * Time.deltaTime);
        }
        else if (Vector3.Distance(transform.position, p2.transform.position) < 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, p3.transform.position, speed * Time.deltaTime);
        }
        else if (Vector3.Distance(transform.position, p3.transform.position) < 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, p4.transform.position, speed * Time.deltaTime);
        }
        else if (Vector3.Distance(transform.position, p4.transform.position) < 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, p1.transform.position, speed * Time.deltaTime);
        }
	}
}
