/*
 * Marks this object in the editor with a red half-unit sphere.
 */
using UnityEngine;

public class SpawnGizmoz : MonoBehaviour {

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 0.5f);
    }
}
