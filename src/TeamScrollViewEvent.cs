/*
 * Writes the horizontal part of each scroll position it receives to the Unity log.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamScrollViewEvent : MonoBehaviour
{
    public void OnScroll(Vector2 pos)
    {
        ScrollRect scroll = this.GetComponent<ScrollRect>();
        Debug.Log("scrolled x:" + pos.x);
    }
}
