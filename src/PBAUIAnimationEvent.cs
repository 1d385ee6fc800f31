/*
 * Drives the legacy Animation component on the same GameObject: a named clip or the default clip
 * can be started from its beginning, a named clip can be run backwards from its end, and isPlaying
 * lets callers poll for completion. Every method does nothing, or reports false, when no Animation
 * is attached. Done passes an integer to the done callback if one is set.
 */
using UnityEngine;
using System;
public class PBAUIAnimationEvent : MonoBehaviour
{
    public enum ID
    {
        START,
        END,
    }
    public bool disappearWhenIdle;
    public Action<int> done;

    public void Done(int id)
    {
        if (done != null) {
            done(id);
        }
    }

    public void PlayBackward(string name)
    {
        Animation animation = GetComponent<Animation> ();
        if(animation == null) return;

        // Starting at the clip's length with speed -1 plays it from its last frame back to its
        // first.
        animation[name].time = animation[name].length;
        animation[name].speed = -1;
        animation.Play(name);
    }

    public void Play()
    {
        Animation animation = GetComponent<Animation> ();
        if(animation == null) return;

        animation[animation.clip.name].time = 0;
        animation[animation.clip.name].speed = 1;
        animation.Play ();
    }

    public bool isPlaying()
    {
        Animation animation = GetComponent<Animation> ();
        if(animation == null) return false;

        return animation.isPlaying;
    }

    public void Play(string name)
    {
        Animation animation = GetComponent<Animation> ();
        if(animation == null) return;

        animation[name].time = 0;
        animation[name].speed = 1;
        animation.Play(name);
    }

}
