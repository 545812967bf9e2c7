/*
 * Forwards the EventSystem's click, down, up, enter and exit callbacks on this object to public
 * delegate fields, so other code can attach handlers at runtime without writing a new
 * MonoBehaviour. Each callback checks its delegate for null first, so an event with no handler
 * attached is ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSpriteOfClick : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerEnterHandler
{
     /// <summary>
     /// Each delegate receives the EventSystem's PointerEventData unchanged, including the pointer
     /// position and the button that was pressed.
     /// </summary>
     public CallBackPointerEventData downe;
     public CallBackPointerEventData entere;
     public CallBackPointerEventData exite;
     public CallBackPointerEventData upe;
     public CallBackPointerEventData clicke;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (clicke!=null)
        {
            clicke(eventData);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (downe!=null)
        {
            downe(eventData);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (entere!=null)
        {
            entere(eventData);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (exite!=null)
        {
            exite(eventData);    
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (upe!=null)
        {
            upe(eventData);
        }
    }

}
