/*
 * Triggers an Animator's fade in or fade out; Start caches the Animator, so it must run before
 * Show or Hide.
 */
using UnityEngine;

public class FadeInFadeOutAnim : MonoBehaviour
{
    private Animator animator;

    public void Start()
    {
        this.animator = base.GetComponent<Animator>();
    }

    public void Show()
    {
        // Clearing the opposite trigger stops a pending fadeout from firing after this fadein.
        this.animator.ResetTrigger("fadeout");
        this.animator.SetTrigger("fadein");
    }

    public void Hide()
    {
        this.animator.ResetTrigger("fadein");
        this.animator.SetTrigger("fadeout");
    }

}
