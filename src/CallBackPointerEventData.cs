using UnityEngine.EventSystems;

/// <summary>
/// Callback for one pointer event, used by the EventSprite relays.
/// </summary>
public delegate void CallBackPointerEventData(PointerEventData eventData);
