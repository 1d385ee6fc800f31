/*
 * Sends gameplay and ad events to the GA analytics API as colon-separated design event names,
 * through a lazily created singleton that survives scene loads.
 */
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
    private static AnalyticsManager _instance;
    private static GameObject container;

    public static AnalyticsManager instance
    {
        get
        {
            // Unity's object test also treats a destroyed instance as missing, so in that case a
            // fresh persistent container is built.
            if (!_instance)
            {
                container = new GameObject();
                container.name = "AnalyticsManager";
                _instance = container.AddComponent(typeof(AnalyticsManager)) as AnalyticsManager;
                DontDestroyOnLoad(container);
                _instance.Init();
            }

            return _instance;
        }
        set { _instance = value; }
    }

    void Init()
    {
    }

    public void GetDeviceModel()
    {
        string log = "StartUp:Devices:" + SystemInfo.deviceModel;
        GA.API.Design.NewEvent(log);
    }

    /// <summary>
    /// Produces names such as AdScroll:&lt;location&gt;:&lt;adID&gt;, with the ad's display time
    /// attached as the event value. AdsScroller passes its ad type name as location.
    /// </summary>
    public void ScrollComplete(string adID, string location, float duration)
    {
        string log = "AdScroll:" + location + ":" + adID;
        BSDebugger.Log(log);
        GA.API.Design.NewEvent(log, duration);
    }

    public void TeamSelect(string team1Player1, string team1Player2, string team2Player1, string team2Player2)
    {
        string log = "PlayerSelect:team1player1:" + team1Player1;
        GA.API.Design.NewEvent(log);
        log = "PlayerSelect:team1player2:" + team1Player2;
        GA.API.Design.NewEvent(log);
        log = "PlayerSelect:team2player1:" + team2Player1;
        GA.API.Design.NewEvent(log);
        log = "PlayerSelect:team2player2:" + team2Player2;
        GA.API.Design.NewEvent(log);
    }

    public void SingleTeamSelect(Teams myTeam,Teams opponentTeam)
    {
        // One event records the pairing, and two more record each side's team separately.
        string log = "SingleTeamSelect:" + myTeam.ToString() + ":" + opponentTeam.ToString();
        GA.API.Design.NewEvent(log);
        GA.API.Design.NewEvent("SinglePlayerTeam:" + myTeam.ToString());
        GA.API.Design.NewEvent("SingleOpponentTeam:" + opponentTeam.ToString());
    }
}
