/*
 * Gives a GameObject a ValueChanged handler taking a Vector2 scroll position, which a ScrollRect
 * value-changed event can target.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScrollSnap : MonoBehaviour 
{
    public void ValueChanged(Vector2 vector)
    {

    }
}
