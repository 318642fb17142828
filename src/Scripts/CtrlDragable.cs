/*
 * Forwards press and drag events from this child object to its parent through SendMessage, so the
 * parent reacts as if it were touched directly.
 */
using UnityEngine;

public class ILSCtrlDragable : ILSCtrl
{
    //----< variables >----------------

    //----< functions >----------------
    void OnPress(bool pressed)
    {
        transform.parent.SendMessage("OnPress", pressed);
    }

    void OnDrag(Vector2 delta)
    {
        transform.parent.SendMessage("OnDrag", delta);
    }
}
