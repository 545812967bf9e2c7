/*
 * Builds a spherical layout in the editor. When c is cleared in the inspector, OnDrawGizmos
 * deletes every child of the RectTransform, and Create lays out empty anchor objects in seven
 * horizontal rows: a single anchor at top and bottom, with rings of 5, 8, 10, 8 and 5 between.
 * SpawnItems then places a copy of item on each anchor and scales its first two children by depth.
 * Nothing runs in play mode or while the component is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class CircleCreate : MonoBehaviour {
    public bool c;
    private RectTransform gridRect;
    private void OnDrawGizmos() {
        if (!enabled || Application.isPlaying) { return; }

        if (!c) {
            Debug.Log("清理");
            c = true;
            gridRect = GetComponent<RectTransform>();
            // Starting from zero rotation means each ring's full turn brings the rect back to the
            // same orientation.
            gridRect.localEulerAngles = Vector3.zero;
            // Children are copied to a list first, because destroying them while indexing would
            // shift the indexes.
            List<Transform> list = new List<Transform>();
            for (int i = 0; i < gridRect.childCount; i++) {
                list.Add(gridRect.GetChild(i));
            }
            foreach (Transform item in list) {
                DestroyImmediate(item.gameObject);
            }
            Create();
        }
    }

    public Transform item;

    private void Create() {
        Debug.Log("生成");
        float height = gridRect.sizeDelta.y;
        int num = gridRect.childCount;
        GameObject g = new GameObject(num.ToString());
        g.transform.SetParent(gridRect);
        g.transform.localPosition = new Vector3(0, height / 2);
        List<GameObject> ts = new List<GameObject>();
        int count = 0;
        ts.Clear();
        count = 5;
        for (int i = 0; i < count; i++) {
            // Ring anchors are moved out of gridRect before the next one is named, so childCount
            // stays fixed inside the loop and i supplies the offset. The first ring is named 1 to
            // 5 after the top anchor 0, and the next ring 6 to 13.
            num = gridRect.childCount + i;
            g = new GameObject(num.ToString());
            g.transform.SetParent(gridRect);
            // For rect height h, rows sit at y of h/2, h/3, h/6, 0, -h/6, -h/3 and -h/2, with ring
            // radii 330, 417, h/2, 417 and 330.
            g.transform.localPosition = new Vector3(0, height / 2 / 3 * 2, 330);
            // Reparenting keeps the world position. After gridRect turns 360/count degrees about
            // y, the next anchor placed at the same local spot lands further round the ring. Since
            // 5, 8 and 10 divide 360 exactly, each loop ends at the starting angle.
            g.transform.SetParent(gridRect.parent);
            gridRect.eulerAngles = gridRect.eulerAngles + new Vector3(0, 360 / count, 0);
            ts.Add(g);
        }
        foreach (var item in ts) {
            item.transform.SetParent(gridRect);
        }
        ts.Clear();
        count = 8;
        for (int i = 0; i < count; i++) {
            num = gridRect.childCount + i;
            g = new GameObject(num.ToString());
            g.transform.SetParent(gridRect);
            g.transform.localPosition = new Vector3(0, height / 2 / 3, 417);
            g.transform.SetParent(gridRect.parent);
            gridRect.eulerAngles = gridRect.eulerAngles + new Vector3(0, 360 / count, 0);
            ts.Add(g);
        }
        foreach (var item in ts) {
            item.transform.SetParent(gridRect);
        }
        ts.Clear();
        count = 10;
        for (int i = 0; i < count; i++) {
            num = gridRect.childCount + i;
            g = new GameObject(num.ToString());
            g.transform.SetParent(gridRect);
            g.transform.localPosition = new Vector3(0, 0, height / 2);
            g.transform.SetParent(gridRect.parent);
            gridRect.eulerAngles = gridRect.eulerAngles + new Vector3(0, 360 / count, 0);
            ts.Add(g);
        }
        foreach (var item in ts) {
            item.transform.SetParent(gridRect);
        }
        ts.Clear();
        count = 8;
        for (int i = 0; i < count; i++) {
            num = gridRect.childCount + i;
            g = new GameObject(num.ToString());
            g.transform.SetParent(gridRect);
            g.transform.localPosition = new Vector3(0, -height / 2 / 3, 417);
            g.transform.SetParent(gridRect.parent);
            gridRect.eulerAngles = gridRect.eulerAngles + new Vector3(0, 360 / count, 0);
            ts.Add(g);
        }
        foreach (var item in ts) {
            item.transform.SetParent(gridRect);
        }
        ts.Clear();
        count = 5;
        for (int i = 0; i < count; i++) {
            num = gridRect.childCount + i;
            g = new GameObject(num.ToString());
            g.transform.SetParent(gridRect);
            g.transform.localPosition = new Vector3(0, -height / 2 / 3 * 2, 330);
            g.transform.SetParent(gridRect.parent);
            gridRect.eulerAngles = gridRect.eulerAngles + new Vector3(0, 360 / count, 0);
            ts.Add(g);
        }
        foreach (var item in ts) {
            item.transform.SetParent(gridRect);
        }
        num = gridRect.childCount;
        g = new GameObject(num.ToString());
        g.transform.SetParent(gridRect);
        g.transform.localPosition = new Vector3(0, -height / 2);
        SpawnItems();
    }

    private void SpawnItems() {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < gridRect.childCount; i++) {
            list.Add(gridRect.GetChild(i));
        }
        foreach (Transform child in list) {
            Transform t = Instantiate(item);
            t.transform.SetParent(gridRect);
            t.localPosition = child.localPosition;
            // Scale grows with local depth: z = 450 gives 1 for both factors, while z = -417 gives
            // about 0.40 and 0.75. item must have at least two children.
            float x = (t.localPosition.z + 1000) / 1450;
            float x2 = (t.localPosition.z + 3000) / 3450;
            t.localScale = Vector3.one;
            t.GetChild(0).localScale = new Vector3(x, x, x);
            t.GetChild(1).localScale = new Vector3(x2, x2, x2);
        }
    }
}
