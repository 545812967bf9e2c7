/*
 * Lays the first child out as a ring of button clones around this transform, and at runtime turns
 * the ring about its z axis as the pointer is dragged sideways. The ring is built as an editor
 * action, fired once from the gizmo pass when run is ticked. Run360 rebuilds the whole ring from
 * the first child each time, labels the items by cycling through strs, and gives every MyToggle
 * the same index string with only the first switched on. OnDrag and OnEndDrag share lastpos, whose
 * zero value marks the start of a drag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CirCleButtons : MonoBehaviour, IDragHandler, IEndDragHandler
{
    private List<string> strs = new List<string> { "寻呼", "呼客户", "寻大佬", "寻人(物)", "寻服务商" };
    public bool run=false;
    public Transform Item;
    List<Transform> ts = new List<Transform>();
    public float angle=12;
    public float r=1800;
    Vector3 lastpos = Vector3.zero;
    public Transform target;
    public RectTransform rect;
    // Start is called before the first frame update
    void Start()
    {
       
    }
    private void OnDrawGizmos()
    {
        if (!run)
            return;
        run = false;
        Run360();
    }
    void Run360()
    {
        Item = transform.childCount > 0 ? transform.GetChild(0) : null;
        if (Item == null)
        {
            Debug.LogError("没有子物体");
            return;
        }

        ts.Clear();
        for(int i = 0; i < transform.childCount; i++)
        {
            ts.Add(transform.GetChild(i));
        }

        // Removes every child but the first; the list shrinks on each pass, so index 1 always
        // holds the next one to destroy.
        for (int i = 1,count= ts.Count; i < count; i++)
        {
            DestroyImmediate(ts[1].gameObject);
            ts.RemoveAt(1);
        }

        transform.localEulerAngles = new Vector3(0, 0, 0);
        // An angle of 12 gives 30 slots: the first child plus 29 clones.
        int itemCount = (int)(360 / angle);
        Debug.Log("旋转次数： " + itemCount);

        ts[0].gameObject.name = "img0";
        ts[0].localPosition = new Vector3(0, r, 0);
        ts[0].localEulerAngles = new Vector3(0, 0, 0);
        // Detaching with the world position kept freezes the item where it is, while the parent
        // goes on rotating for the next clone.
        ts[0].SetParent(transform.parent);
        for (int i = 0; i < itemCount-1; i++)
        {
            var newItem = Instantiate(Item);
            ts.Add(newItem);
            newItem.SetParent(transform);
            newItem.localPosition = new Vector3(0, r, 0);
            newItem.localEulerAngles = new Vector3(0, 0, 0);

            newItem.gameObject.name = "img" + (i + 1).ToString();
            // The clone turns with the parent by minus angle before it is detached, so item n ends
            // up n times angle clockwise from the top, at radius r.
            transform.localEulerAngles -= new Vector3(0, 0, angle);


            ts[i+1].SetParent(transform.parent);
        }
        transform.localEulerAngles = Vector3.zero;
        var index = 0;
        foreach(var button in ts)
        {
            button.SetParent(transform);
            Debug.Log(strs[index]);
            // Labels repeat through strs: 30 items with 5 labels use each label 6 times.
            button.Find("Text").GetComponent<Text>().text= button.Find("chooseText").GetComponent<Text>().text = strs[index];
            index++;
            if (index >= strs.Count)
                index = 0;

            button.GetComponent<MyToggle>().index = "worldcircleButton";
            button.GetComponent<MyToggle>().isOn = false;
        }
        ts[0].GetComponent<MyToggle>().isOn = true;
    }
    private RectTransform GetRect()
    {
        if (rect == null)
            rect = GetComponent<RectTransform>();
        return rect;
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (target == null)
            target = new GameObject("t").transform;
        target.SetParent(transform.parent);
        // The first drag event only records the pointer; rotation starts with the second.
        if (lastpos== Vector3.zero)
        {
            lastpos = eventData.position;
            return;
        }
        Vector2 resultPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            GetRect(),
            eventData.position,
            null,
            out resultPos);
        float dx = eventData.position.x - lastpos.x;
        lastpos = eventData.position;
        target.position = eventData.position;
        // Horizontal motion turns the ring: at 1080 pixels wide, 20 pixels of drag make 1 degree,
        // and at 2160 it takes 40. Dragging right lowers the z angle, which turns the ring
        // clockwise.
        transform.localEulerAngles-= new Vector3(0, 0, dx/20/(Screen.width/1080f));
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Resetting to zero makes the next drag start fresh instead of jumping from the last
        // pointer position.
        lastpos = Vector3.zero;
    }
}
