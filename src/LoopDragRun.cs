/*
 * Each time needChange is ticked, the next gizmo draw refills ts with this object's direct
 * children in sibling order and clears the flag, so the refresh runs once.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoopDragRun : MonoBehaviour
{
    public List<Transform> ts;
    public bool needChange=true;
    MyGrideUpdate mu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnDrawGizmos()
    {
        if (!needChange)
            return;

        Change();
        needChange = false;
    }

    void Change()
    {
        ts.Clear();
        for(int i = 0; i < transform.childCount; i++)
        {
            ts.Add(transform.GetChild(i));
        }
    }
}
