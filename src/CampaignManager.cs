/*
 * Holds the campaign save tree in memory and writes it through QUAVITIAPref after most changes. A
 * lazily created singleton loads the tree, or builds one with three empty slots. LoadCampaign then
 * walks from the slot to its latest ongoing team and that team's ongoing conference, and reports
 * which screen to resume. The current save, team and conference cached along the way are what the
 * elimination and playoff getters and savers use, so LoadCampaign, CreateTeamData or
 * CreateConference must set them first. The classes after the manager are the plain data nodes of
 * that tree.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampaignManager : MonoBehaviour
{
    /// <summary>
    /// Keys of the three slots that CreateRootData adds to a fresh save tree.
    /// </summary>
    public const string SAVE_1 = "save1";
    public const string SAVE_2 = "save2";
    public const string SAVE_3 = "save3";

    private static CampaignManager _instance;
    private static GameObject container;

    List<EliminationTeam> currentElimTeams;

    private RootObject rootSave;

    private string currentSaveNumber;

    private Conference currentConference;
    private Teams currentTeam;

    private ConferenceData currentConferenceData;
    private TeamData currentTeamData;
    private SaveData currentSaveData;

    /// <summary>
    /// Drops the cached slot and its team and conference data but keeps rootSave. It relies on Init
    /// having created currentElimTeams.
    /// </summary>
    public void Reset()
    {
        currentSaveNumber = string.Empty;
        this.currentElimTeams.Clear();
        this.currentConferenceData = null;
        this.currentTeamData = null;
        this.currentSaveData = null;
    }

    public void SetCurrentSaveNumber(string saveNumber)
    {
        this.currentSaveNumber = saveNumber;
    }

    public void SetSelectedTeam(Teams team)
    {
        this.currentTeam = team;
    }

    public void SetSelectedConference(Conference conf)
    {
        this.currentConference = conf;
    }


    /// <summary>
    /// The first access creates a GameObject that survives scene loads and runs Init once.
    /// Assigning through the setter replaces the instance without running Init.
    /// </summary>
    public static CampaignManager instance
    {
        get
        {
            // Unity overloads the bool conversion, so this is also true when the previous instance
            // was destroyed.
            if (!_instance)
            {
                container = new GameObject();
                container.name = "CampaignManager";
                _instance = container.AddComponent(typeof(CampaignManager)) as CampaignManager;
                //optional: you can make your instance object not be destroyed when loading new scenes.
                DontDestroyOnLoad(container);
                _instance.Init();
            }

            return _instance;
        }
        set { _instance = value; }
    }


    public void Init()
    {
        this.currentElimTeams = new List<EliminationTeam>();
        this.rootSave = QUAVITIAPref.LoadCampaignData();
        // When no saved data is found, a fresh tree with three empty slots is built and saved.
        if(this.rootSave == null)
        {
            this.rootSave = CreateRootData();
        }
    }

    /// <summary>
    /// Resume rules checked in order. With no ongoing team the result is Team, and with no ongoing
    /// conference it is Conference. Otherwise it is Elimination while that stage is ongoing, else
    /// Playoffs while that stage is ongoing, else Team. Example: an ongoing team whose only
    /// conference has a completed elimination and ongoing playoffs yields Playoffs.
    /// </summary>
    public CampaignScreenResult LoadCampaign(string saveName)
    {
        // LoadSaveData returns null for an unknown slot name, and the next line would then throw.
        SaveData save = LoadSaveData(saveName);
        currentSaveNumber = save.saveName;
        currentSaveData = save;

        TeamData teamData = GetInprogressTeamData(save);
        if(teamData == null)
        {
            return CampaignScreenResult.Team;
        }
        currentTeamData = teamData;
        currentTeam = teamData.teamID;

        ConferenceData ongoingConference = GetInprogressConference(teamData);
        if(ongoingConference == null)
        {
            return CampaignScreenResult.Conference;
        }

        currentConferenceData = ongoingConference;

        if(ongoingConference.elimination.status == DataStatus.ongoing)
        {
            return CampaignScreenResult.Elimination;
        }

        if(ongoingConference.playoffs.status == DataStatus.ongoing)
        {
            return CampaignScreenResult.Playoffs;
        }

        return CampaignScreenResult.Team;
    }

    private RootObject CreateRootData()
    {
        // rootSave must be assigned before the CreateSaveData calls, because they add entries to
        // it.
        rootSave = new RootObject();
        CreateSaveData(SAVE_1);
        CreateSaveData(SAVE_2);
        CreateSaveData(SAVE_3);

        QUAVITIAPref.SaveCampaignData(rootSave);
        return rootSave;
    }


    private SaveData LoadSaveData(string saveNumber)
    {
        if (rootSave.saveData.ContainsKey(saveNumber))
        {
            currentSaveNumber = saveNumber;
            return rootSave.saveData[saveNumber];
        }

        return null;
    }


    private void CreateSaveData(string saveNumber)
    {
        SaveData save = new SaveData();
        save.saveName = saveNumber;

        // Dictionary.Add throws if the slot name already exists.
        rootSave.saveData.Add(saveNumber, save);

        QUAVITIAPref.SaveCampaignData(rootSave);

        currentSaveNumber = saveNumber;
    }

    private TeamData GetInprogressTeamData(SaveData save)
    {

        if (save.teamData.Count == 0)
        {            
            return null;
        }

        // Scans from the end, so the most recently added ongoing team wins.
        for(int i = save.teamData.Count - 1; i >= 0; i-- )
        {
            TeamData team = save.teamData[i];
            if(team.status == DataStatus.ongoing)
            {
                return team;
            }
        }


        return null;
    }   


    private ConferenceData GetInprogressConference(TeamData teamData)
    {
        if(teamData.conferenceData.Count == 0)
        {
            return null;
        }

        // Takes the first ongoing conference enumerated and, as a side effect, caches its key in
        // currentConference.
        foreach (var item in teamData.conferenceData)
        {
            if (item.Value.status == DataStatus.ongoing)
            {
                currentConference = item.Key;
                return item.Value;
            }
        }

        return null;
    }

    
    public Elimination GetEliminationInfo()
    {
        return currentConferenceData.elimination;
    }

    public void SaveEliminationinfo(int currentRound, List<EliminationTeam> elimTeams)
    {
        currentConferenceData.elimination.currentRound = currentRound;
        // Stores the list reference itself, so later changes to that list are written on the next
        // save.
        currentConferenceData.elimination.elimTeams = elimTeams;
        QUAVITIAPref.SaveCampaignData(rootSave);
    }


    public Playoffs GetPlayoffsInfo()
    {
        return currentConferenceData.playoffs;
    }

    public void SavePlayoffs(List<RoundBracket> quarter, List<RoundBracket> semi, List<RoundBracket> finals, 
        int currentRoundNumber, PlayOffRound currentPlayoffsRound)
    {
        currentConferenceData.playoffs.quarterBracket = quarter;
        currentConferenceData.playoffs.semiBracket = semi;
        currentConferenceData.playoffs.finalBracket = finals;
        currentConferenceData.playoffs.currentRoundNumber = currentRoundNumber;
        currentConferenceData.playoffs.currentRound = currentPlayoffsRound;
        QUAVITIAPref.SaveCampaignData(rootSave);
    }

    public void StartingPlayoffs(List<Teams> teams)
    {
        // Closes the elimination stage. Playoff status stays as CreateConference set it (ongoing),
        // which steers LoadCampaign to Playoffs.
        currentConferenceData.elimination.status = DataStatus.completed;
        currentConferenceData.playoffs.currentRound = PlayOffRound.Quarter;
        currentConferenceData.playoffs.playoffTeams = teams;

        currentConferenceData.playoffs.quarterBracket = PlayOffsLogic.GenerateQuarterList(teams);

        QUAVITIAPref.SaveCampaignData(rootSave);
    }


    public void FinalsDone()
    {
        currentConferenceData.playoffs.status = DataStatus.completed;
        currentConferenceData.status = DataStatus.completed;

        int completedConferences = 0;

        // The count includes the conference just marked completed. Example: two earlier completed
        // conferences plus this one give 3, and the team is closed.
        foreach(var item in currentTeamData.conferenceData)
        {
            if(item.Value.status == DataStatus.completed)
            {
                completedConferences++;
            }
        }

        if(completedConferences == 3)
        {
            currentTeamData.status = DataStatus.completed;
        }
        

        QUAVITIAPref.SaveCampaignData(rootSave);
    }


    /// <summary>
    /// Requires currentTeamData, set by LoadCampaign or CreateTeamData. Dictionary.Add throws if
    /// the team already has data for this conference.
    /// </summary>
    public void CreateConference(Conference conference)
    {
        // This shuffled order fixes the whole round-robin schedule, because every round's pairings
        // are rebuilt from it.
        List<EliminationTeam> elimTeams = EliminationLogic.CreateRoundRobin();
        List<RoundBracket> quarterBrackets = new List<RoundBracket>();
        List<RoundBracket> semiBrackets = new List<RoundBracket>();
        List<RoundBracket> finalBrackets = new List<RoundBracket>();

        ConferenceData confData = new ConferenceData();
        confData.status = DataStatus.ongoing;
        confData.conference = conference;
        confData.elimination = new Elimination(this.currentTeamData.teamID);
        confData.elimination.status = DataStatus.ongoing;
        confData.elimination.currentRound = 1;
        confData.elimination.elimTeams = elimTeams;


        confData.playoffs = new Playoffs(this.currentTeamData.teamID);
        confData.playoffs.status = DataStatus.ongoing;
        confData.playoffs.currentRoundNumber = 1;
        confData.playoffs.quarterBracket = quarterBrackets;
        confData.playoffs.semiBracket = semiBrackets;
        confData.playoffs.finalBracket = finalBrackets;
        confData.playoffs.currentRound = PlayOffRound.Quarter;

        currentTeamData.conferenceData.Add(conference, confData);

        this.currentConference = conference;
        this.currentConferenceData = confData;

        QUAVITIAPref.SaveCampaignData(rootSave);
    }

    /// <summary>
    /// Needs currentSaveData from LoadCampaign. The new team is not written here, only with the
    /// next SaveCampaignData call.
    /// </summary>
    public void CreateTeamData(Teams team)
    {
        TeamData teamData = new TeamData();
        teamData.teamID = team;
        teamData.status = DataStatus.ongoing;        

        this.currentSaveData.teamData.Add(teamData);

        currentTeam = team;
        currentTeamData = teamData;
    }

    public void StartNewElimination()
    {


    }
}

/// <summary>
/// Saved elimination-stage state: the player's team, the standings list whose order defines the
/// schedule, and the round to resume.
/// </summary>
public class Elimination
{
    public Teams team;
    public List<EliminationTeam> elimTeams;
    public int currentRound;
    public DataStatus status;

    public Elimination(Teams team)
    {
        this.team = team;
    }
}

/// <summary>
/// Saved playoff state: one bracket list per stage, the qualified teams and the stage and round in
/// progress.
/// </summary>
public class Playoffs
{
    public Teams team;
    public List<RoundBracket> quarterBracket;
    public List<RoundBracket> semiBracket;
    public List<RoundBracket> finalBracket;
    public List<Teams> playoffTeams;

    public PlayOffRound currentRound;
    public int currentRoundNumber;
    public DataStatus status;

    public Playoffs(Teams team)
    {
        this.team = team;
    }
}

/// <summary>
/// One conference run for a team, holding both of its stages and an overall status.
/// </summary>
public class ConferenceData
{
    public Conference conference
    {
        get;
        set;
    }

    public Elimination elimination
    {
        get;
        set;
    }

    public Playoffs playoffs
    {
        get;
        set;
    }

    public DataStatus status;
}

/// <summary>
/// One team's campaign, with at most one ConferenceData per conference.
/// </summary>
public class TeamData
{
    public Teams teamID
    {
        get;
        set;
    }

    public Dictionary<Conference, ConferenceData> conferenceData
    {
        get;
        set;
    }

    public DataStatus status;

    public TeamData()
    {
        this.conferenceData = new Dictionary<Conference, ConferenceData>();
    }
}

/// <summary>
/// One save slot, with teams in the order they were started.
/// </summary>
public class SaveData
{
    public string saveName
    {
        get;
        set;
    }

    public List<TeamData> teamData
    {
        get;
        set;
    }


    public SaveData()
    {
        this.teamData = new List<TeamData>();
    }
}



/// <summary>
/// Root of the saved tree, mapping slot names to slots.
/// </summary>
public class RootObject
{
    public Dictionary<string, SaveData> saveData
    {
        get;
        set;
    }

    public RootObject()
    {
        this.saveData = new Dictionary<string, SaveData>();
    }

}
