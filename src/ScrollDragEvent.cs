/*
 * Pull-up-to-load trigger for a scroll list: when the grid is taller than the viewport and has
 * been dragged past a threshold, Update shows content, and a mouse release there calls the action
 * set by Init.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScrollDragEvent : MonoBehaviour {
    private System.Action back;
    public RectTransform scrollRect;
    public RectTransform scrollBottom;
    public RectTransform grid;
    public RectTransform content;
    /// <summary>
    /// Init must run before the first Update so the callback is set; if no scrollRect is assigned,
    /// it falls back to this object's RectTransform.
    /// </summary>
    public void Init(System.Action call) {
        back = call;
        if (scrollRect == null) {
            scrollRect = GetComponent<RectTransform>();
        }
    }

    void Update()
    {
        if (grid.sizeDelta.y > scrollRect.sizeDelta.y)
        {
            // Threshold example: scrollBottom at y -500, grid height 1200 and content height 100
            // trigger when the grid's y exceeds 800.
            if (grid.localPosition.y > scrollBottom.localPosition.y + grid.sizeDelta.y + content.sizeDelta.y)
            {
                content.gameObject.SetActive(true);
                if (Input.GetMouseButtonUp(0) && grid.sizeDelta.y > scrollRect.sizeDelta.y &&
                    grid.localPosition.y > scrollBottom.localPosition.y + grid.sizeDelta.y + content.sizeDelta.y)
                {
                    back();
                }
            }
            else
            {
                content.gameObject.SetActive(false);
            }
        }
        else
        {
            content.gameObject.SetActive(false);
        }
    }
}
