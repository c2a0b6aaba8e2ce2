/*
 * Marks this object in the editor with a yellow radius-1 sphere.
 */
using UnityEngine;

public class DrawGizmoz : MonoBehaviour {

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 1);
    }
}
