// Stand-in for the UI toolkit's UIButton: runs its onClick delegates when its object gets the
// OnClick message (the host's click), while the button is enabled and its object active.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>
    /// A button with a Collider2D is enabled while that collider is (setting it turns the collider
    /// on or off, so taps stop reaching it); one without a collider follows its own enabled flag.
    /// </summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider2D coll = GetComponent<Collider2D>();
            return coll == null || coll.enabled;
        }
        set
        {
            Collider2D coll = GetComponent<Collider2D>();
            if (coll != null) coll.enabled = value;
            else enabled = value;
        }
    }

    void OnClick()
    {
        if (!gameObject.activeInHierarchy || !isEnabled) return;
        EventDelegate.Execute(onClick);
    }
}
