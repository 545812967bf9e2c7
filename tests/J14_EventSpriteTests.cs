/*
 * Tests that EventSprite, EventSpriteOfClick and EventSpriteOfDrag pass pointer events to their
 * CallBackPointerEventData fields. Gesture delivers a full press, drag and release to each
 * component that implements the matching interface. Wire replaces every delegate field with a
 * recorder. The recorded names show which events each relay takes and in what order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class J14_EventSpriteTests
{
    /// <summary>A press, drag and release on the object, each event sent to the components with its handler interface, as the EventSystem does.</summary>
    internal static void Gesture(GameObject go, PointerEventData e)
    {
        // Order: enter, down, begin drag, drag, end drag, up, click, exit; a component without a
        // given interface gets none of that event.
        foreach (var h in go.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(e);
        foreach (var h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(e);
        foreach (var h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(e);
        foreach (var h in go.GetComponents<IDragHandler>()) h.OnDrag(e);
        foreach (var h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(e);
        foreach (var h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(e);
        foreach (var h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(e);
        foreach (var h in go.GetComponents<IPointerExitHandler>()) h.OnPointerExit(e);
    }

    /// <summary>Sets every delegate field of the relay to one that records the field's name.</summary>
    static List<string> Wire(Component relay, PointerEventData e)
    {
        var got = new List<string>();
        // Only public fields of type CallBackPointerEventData are replaced; other fields are left
        // as they are.
        foreach (var f in relay.GetType().GetFields())
            if (f.FieldType == typeof(CallBackPointerEventData))
                f.SetValue(relay, (CallBackPointerEventData)(d => { Assert.Same(e, d); got.Add(f.Name); }));
        return got;
    }

    [Fact]
    public void J14_each_pointer_handler_calls_its_own_delegate_and_unset_ones_are_ignored()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var e = new PointerEventData(null);
        var sprite = Wire(new GameObject("sprite").AddComponent<EventSprite>(), e);
        var click = Wire(new GameObject("click").AddComponent<EventSpriteOfClick>(), e);
        var drag = Wire(new GameObject("drag").AddComponent<EventSpriteOfDrag>(), e);
        foreach (var name in new[] { "sprite", "click", "drag" }) Gesture(GameObject.Find(name), e);

        // EventSprite relays all eight events.
        Assert.Equal(new[] { "entere", "downe", "beginDrage", "drage", "endDrage", "upe", "clicke", "exite" }, sprite);
        // EventSpriteOfClick relays the five events that are not drag events.
        Assert.Equal(new[] { "entere", "downe", "upe", "clicke", "exite" }, click);
        Assert.Equal(new[] { "beginDrage", "drage", "endDrage" }, drag); // the only events it takes from the EventSystem

        var bare = new GameObject("bare");
        bare.AddComponent<EventSprite>();
        bare.AddComponent<EventSpriteOfClick>();
        bare.AddComponent<EventSpriteOfDrag>();
        // With no delegates set, every handler must run through the whole gesture without
        // throwing.
        Gesture(bare, e);
    }
}
