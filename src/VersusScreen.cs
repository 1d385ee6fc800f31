/*
 * Drives the pre-match versus screen. It picks two different random teams from the config loaded
 * in Start, which must run first, and shows their logos with the lightning and front and back
 * panels. StartGame plays the first team's name, a matchup call and the second team's name in
 * order, while the UI behind stops taking input. After that it leaves for the match scene, or,
 * when QUAVITIAPref.FirstTime() is true, opens the tutorial, which loads the scene itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using DarkTonic.MasterAudio;

using Newtonsoft.Json;
using Newtonsoft.Json.ObservableSupport;
using Newtonsoft.Json.Linq;

using DustinHorne.Json.Examples;

using System;



public class VersusScreen : MonoBehaviour
{
    public GameObject lightning;
    public GameObject backButton;
    public GameObject configButton;
    public GameObject continueButton;
    public GameObject playerDetails;
    public GameObject playerPortrait;
    public GameObject team;
    public GameObject vsText;
    public GameObject playSingleGameText;
    public GameObject vsScreenFront;
    public GameObject vsScreenBack;
    public GameObject playerSelectionCanvas;
    /// <summary>
    /// Graphics whose interactable flag disableRaycast clears before the matchup sounds start;
    /// nothing in this class sets it back.
    /// </summary>
    public List<GraphicIgnoreRaycast> uiBehind = new List<GraphicIgnoreRaycast>();

    public PlayerRosterController playerRosterController;

    public QUAVITIATeamLogo team1;
    public QUAVITIATeamLogo team2;

    /// <summary>
    /// Loaded in Start from Resources at Teams/Teams; the as cast leaves it null if the asset is
    /// missing or is not a TeamConfig.
    /// </summary>
    TeamConfig teamConfig;
    public TutorialPanel tutorialPanel;

    public void Start()
    {
        this.lightning.gameObject.SetActive(false);
        this.teamConfig = Resources.Load("Teams/Teams") as TeamConfig;
    }

    /// <summary>
    /// Requires at least two teams in the config, because the second index is redrawn until it
    /// differs from the first.
    /// </summary>
    public void ShowVersusScreen()
    {
        int teamCount = teamConfig.teams.Count;
        List<BasketballTeam> teams = teamConfig.teams;


        // Integer Random.Range excludes its upper bound, so indices run from 0 to teamCount - 1.
        int teamIndex = UnityEngine.Random.Range(0, teamCount);
        team1.RandomTeam(teams[teamIndex].TeamID);

        // Redraws until the indices differ; e.g. with 12 teams and a first index of 4, every draw
        // of 4 is rejected, so the two logos always show different entries.
        int teamIndex2 = UnityEngine.Random.Range(0, teamCount);
        while (teamIndex == teamIndex2) teamIndex2 = UnityEngine.Random.Range(0, teamCount);

        team2.RandomTeam(teams[teamIndex2].TeamID);

        team1.Init();
        team2.Init();

        this.lightning.gameObject.SetActive(true);
        this.vsScreenFront.SetActive(true);

        this.vsScreenBack.SetActive(true);
    }

    /// <summary>
    /// Activates the object before playing; if the object has no PBAUIAnimationEvent, the Play call
    /// throws on the null component.
    /// </summary>
    PBAUIAnimationEvent PlayAnimation(string name, GameObject gameobject)
    {
        gameobject.SetActive(true);
        PBAUIAnimationEvent animation = gameobject.GetComponent<PBAUIAnimationEvent>();
        animation.Play(name);
        return animation;
    }

    /// <summary>
    /// Hides the versus visuals, then hands control to the MainScreen component on this same
    /// GameObject.
    /// </summary>
    public void GoToMainScreen()
    {
        this.lightning.gameObject.SetActive(false);
        this.vsText.gameObject.SetActive(false);
        this.vsScreenBack.SetActive(false);
        this.vsScreenFront.SetActive(false);
        this.GetComponent<MainScreen>().ShowMainScreen();
    }

    /// <summary>
    /// Resolves both logos' current teams to audio group names and starts the announcement
    /// coroutine.
    /// </summary>
    public void PlayMatchupSound()
    {
        String team1Grp = GetTeamGroupName(team1.CurrentTeam.TeamID);
        String team2Grp = GetTeamGroupName(team2.CurrentTeam.TeamID);

        StartCoroutine(PlayMatchup(team1Grp, team2Grp));
    }

    /// <summary>
    /// Each yield waits for the nested coroutine to finish, so clips play strictly as team one,
    /// then "matchup", then team two, and the scene changes only after the last one ends.
    /// </summary>
    IEnumerator PlayMatchup(string teamName1, string teamName2)
    {
        disableRaycast();
        yield return StartCoroutine(MasterAudio.PlaySoundAndWaitUntilFinished(teamName1));
        yield return StartCoroutine(MasterAudio.PlaySoundAndWaitUntilFinished("matchup"));
        yield return StartCoroutine(MasterAudio.PlaySoundAndWaitUntilFinished(teamName2));

        ChangeScene();
    }

    /// <summary>
    /// Starts the match; the scene changes only once the announcement finishes.
    /// </summary>
    public void StartGame()
    {
        PlayMatchupSound();
    }



    /// <summary>
    /// On a first run the tutorial takes over and loads the match scene itself, without setting the
    /// SceneLoader flags set below.
    /// </summary>
    void ChangeScene(){
        if (QUAVITIAPref.FirstTime()){
            tutorialPanel.ShowTutorial(true);
        } else {

            vsText.gameObject.SetActive(false);
            BSGameManager.Reset();
            // The ad and tap-to-start flags are set before LoadScene so the loader sees them for
            // this load.
            SceneLoader.showAd = true;
            SceneLoader.tapToStart = true;
            SceneLoader.LoadScene("Test_101");    
        }

    }

    public void ShowPlayerSelectionCanvas()
    {
        this.playerSelectionCanvas.SetActive(true);
    }

    public void hidePlayerSelectionCanvas()
    {
        this.playerSelectionCanvas.SetActive(false);
    }

    PBAUIAnimationEvent PlayAnimationBackward(string name, GameObject gameobject)
    {

        PBAUIAnimationEvent animation = gameobject.GetComponent<PBAUIAnimationEvent>();
        animation.PlayBackward(name);
        return animation;
    }

    /// <summary>
    /// Maps each playable team to its audio group name; Reserved2, Reserved3, SelectTeam and any
    /// other value fall through, so e.g. SelectTeam returns string.Empty.
    /// </summary>
    public string GetTeamGroupName(Teams team)
    {
        string audioName = string.Empty;

        switch (team)
        {
            case Teams.Alaska:
                audioName = "teamname_alaska";
                break;
            case Teams.BarakoBull:
                audioName = "teamname_barakobull";
                break;
            case Teams.Blackwater:
                audioName = "teamname_blackwater";
                break;
            case Teams.GlobalPort:
                audioName = "teamname_globalport";
                break;
            case Teams.Kia:
                audioName = "teamname_kia_carnival";
                break;
            case Teams.Meralco:
                audioName = "teamname_meralco";
                break;
            case Teams.NLEX:
                audioName = "teamname_NLEX";
                break;
            case Teams.Purefoods:
                audioName = "teamname_purefoods";
                break;
            case Teams.RainOrShine:
                audioName = "teamname_rainorshine";
                break;
            case Teams.SanMiguel:
                audioName = "teamname_sanmiguel";
                break;
            case Teams.TalkNText:
                audioName = "teamname_tnt";
                break;
            case Teams.Ginebra:
                audioName = "teamname_ginebra";
                break;
        }
        return audioName;

    }

    /// <summary>
    /// Clears interactable on every uiBehind entry, in list order.
    /// </summary>
    public void disableRaycast()
    {
        for (int Idx = 0; Idx < uiBehind.Count; Idx++)
        {
            uiBehind[Idx].interactable = false;
        }
    }
}
