/*
 * Empty gizmo hook: the editor calls OnDrawGizmos, which draws nothing.
 */
using UnityEngine;
public class OnDrawGizmo : MonoBehaviour {
    void OnDrawGizmos () {

    }
}
