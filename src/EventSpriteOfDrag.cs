/*
 * Forwards drag callbacks to public delegate fields, each checked for null before it is invoked.
 * The class declares only the three drag handler interfaces, so the EventSystem dispatches
 * begin-drag, drag and end-drag to it. The click, down, up, enter and exit methods run only when
 * other code calls them directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSpriteOfDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
     public CallBackPointerEventData drage;
     public CallBackPointerEventData downe;
     public CallBackPointerEventData entere;
     public CallBackPointerEventData exite;
     public CallBackPointerEventData upe;
     public CallBackPointerEventData beginDrage;
     public CallBackPointerEventData endDrage;
     public CallBackPointerEventData clicke;
    /// <summary>
    /// The EventSystem calls this once, when the pointer has moved past the drag threshold and
    /// before the first OnDrag.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (beginDrage!=null)
        {
            beginDrage(eventData);
        }
    }

    /// <summary>
    /// The EventSystem calls this on each frame the pointer moves while a drag is in progress.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {

        if (drage != null)
        {
            drage(eventData);
        }
    }

    /// <summary>
    /// The EventSystem calls this once, when the dragging pointer is released.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (endDrage != null)
        {
            endDrage(eventData);
        }
    }

    /// <summary>
    /// This method does not come from an implemented interface, so the EventSystem never calls it.
    /// The same holds for the four pointer methods below.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (clicke != null)
        {
            clicke(eventData);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (downe != null)
        {
            downe(eventData);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (entere != null)
        {
            entere(eventData);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (exite != null)
        {
            exite(eventData);
        }
            
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (upe != null)
        {
            upe(eventData);
        }
    }
}
