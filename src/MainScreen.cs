/*
 * Switches main menu objects on and off. Start hides the lightning. ShowMainScreen reveals the
 * menu and plays the shake. GoToPlaySingleGame hides the menu and hands control to a VersusScreen
 * on the same GameObject.
 */
using UnityEngine;
using System.Collections;

public class MainScreen : MonoBehaviour
{
    public GameObject playSingleGame;
    public GameObject quavitiaCampaign;
    public GameObject multiplayer;
    public GameObject achievements;
    public GameObject quavitiaUpdates;
    public GameObject store;
    public GameObject lightning;
    public GameObject copyright;
    public PerlinShake shake;
    public GameObject mainScreen;
    public ChartboostManager chartboostManager;


    public void Start()
    {
        this.lightning.gameObject.SetActive(false);
        
    }

    public void ShowMainScreen()
    {
        this.copyright.gameObject.SetActive(false);
        this.lightning.gameObject.SetActive(true);
        this.playSingleGame.gameObject.SetActive(true);
        this.mainScreen.SetActive(true);
        this.shake.PlayShake();
    }

    /// <summary>
    /// Runs as a coroutine. The button is activated only after the wait, so it stays hidden until
    /// its animation starts. DelayBackward does the same but plays the animation in reverse.
    /// </summary>
    public IEnumerator Delay(float sec, PBAUIAnimationEvent anim)
    {
        yield return new WaitForSeconds(sec);
        anim.gameObject.SetActive(true);
        anim.Play("mainbtnAnim");
    }

    public IEnumerator DelayBackward(float sec, PBAUIAnimationEvent anim)
    {
        yield return new WaitForSeconds(sec);
        anim.gameObject.SetActive(true);
        anim.PlayBackward("mainbtnAnim");

    }

    public void GoToPlaySingleGame()
    {
        this.mainScreen.SetActive(false);
        // GetComponent looks only on this GameObject, so VersusScreen must be attached next to
        // MainScreen.
        this.GetComponent<VersusScreen>().ShowVersusScreen();
    }
}
