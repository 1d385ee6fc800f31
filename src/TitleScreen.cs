/*
 * Plays the title intro and then moves on to the main screen. ShowTitleScreen starts four named
 * clips through PBAUIAnimationEvent, plus a coroutine that sets animationDone once none of them is
 * playing. GoToMainScreen ignores calls until then. After that it hides the tap hit box, runs
 * three clips backwards, plays a separate transition clip on the slam logo, and asks the
 * MainScreen component on this GameObject to show itself.
 */
using UnityEngine;
using System.Collections;

public class TitleScreen : MonoBehaviour 
{
	public GameObject quavitiaLogo;
	public GameObject renrivikLogo;
	public GameObject tapToStart;
    public GameObject quavitiaSlamLogo;
    public bool animationDone   = false;
    public GameObject tapToStartHitBox;

    private ChartboostManager cbManager;

    public void Awake()
    {
    }

    public void ShowTitleScreen()
    {
        PBAUIAnimationEvent quavitiaLogoAnim     = quavitiaLogo.GetComponent<PBAUIAnimationEvent>();
        PBAUIAnimationEvent renrivikLogoAnim  = renrivikLogo.GetComponent<PBAUIAnimationEvent>();
        PBAUIAnimationEvent tapToStartAnim    = tapToStart.GetComponent<PBAUIAnimationEvent>();
        PBAUIAnimationEvent quavitiaSlamLogoAnim = quavitiaSlamLogo.GetComponent<PBAUIAnimationEvent>();

        quavitiaLogoAnim.Play("quavitiaLogoAnim");
        renrivikLogoAnim.Play("renrivikLogoAnim");
        tapToStartAnim.Play("tapToStartAnim");
        quavitiaSlamLogoAnim.Play ("quavitiaSlamLogoAnim");
        StartCoroutine(WaitForIntro(quavitiaLogoAnim, renrivikLogoAnim, tapToStartAnim, quavitiaSlamLogoAnim));
    }

    // Taps are taken once every intro clip has stopped.
    IEnumerator WaitForIntro(params PBAUIAnimationEvent[] anims)
    {
        // Waiting on each clip in turn is enough because all four were started together; a clip
        // that has already stopped is passed over in the same frame.
        foreach(PBAUIAnimationEvent anim in anims)
            while(anim.isPlaying()) yield return null;
        animationDone = true;
    }

    public void GoToMainScreen()
    {
        if(!animationDone) return;
        tapToStartHitBox.SetActive(false);

        PBAUIAnimationEvent quavitiaLogoAnim = quavitiaLogo.GetComponent<PBAUIAnimationEvent>();
        PBAUIAnimationEvent renrivikLogoAnim = renrivikLogo.GetComponent<PBAUIAnimationEvent>();
        PBAUIAnimationEvent tapToStartAnim = tapToStart.GetComponent<PBAUIAnimationEvent>();
        PBAUIAnimationEvent quavitiaSlamLogoAnim = quavitiaSlamLogo.GetComponent<PBAUIAnimationEvent>();

        quavitiaLogoAnim.PlayBackward("quavitiaLogoAnim");
        renrivikLogoAnim.PlayBackward("renrivikLogoAnim");
        tapToStartAnim.PlayBackward("tapToStartAnim");
        quavitiaSlamLogoAnim.Play ("QUAVITIASlamLogoToTitleScreenAnim");
        this.GetComponent<MainScreen>().ShowMainScreen();
    }
}
