/*
 * Exposes Unity event-system pointer and drag callbacks as assignable delegate fields. Each
 * interface method forwards its PointerEventData to the matching field and does nothing when that
 * field is null.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSprite : MonoBehaviour, IPointerClickHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerEnterHandler, IBeginDragHandler, IEndDragHandler {

    public CallBackPointerEventData drage;
    public CallBackPointerEventData downe;
    public CallBackPointerEventData entere;
    public CallBackPointerEventData exite;
    public CallBackPointerEventData upe;
    public CallBackPointerEventData beginDrage;
    public CallBackPointerEventData endDrage;
    public CallBackPointerEventData clicke;

    public void OnBeginDrag(PointerEventData eventData) {
        beginDrage?.Invoke(eventData);
    }

    public void OnDrag(PointerEventData eventData) {
        drage?.Invoke(eventData);
    }

    public void OnEndDrag(PointerEventData eventData) {
        endDrage?.Invoke(eventData);
    }

    public void OnPointerClick(PointerEventData eventData) {
        clicke?.Invoke(eventData);
    }

    /// <summary>
    /// Handling pointer down makes this object the press target, so it also receives the up event
    /// for that press.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
        downe?.Invoke(eventData);
    }

    public void OnPointerEnter(PointerEventData eventData) {
        entere?.Invoke(eventData);
    }

    public void OnPointerExit(PointerEventData eventData) {
        exite?.Invoke(eventData);
    }

    public void OnPointerUp(PointerEventData eventData) {
        upe?.Invoke(eventData);
    }
}
