/// <summary>
/// Shared game enums and plain structs: player positions, bracket and campaign states, conferences
/// and team identities, plus value structs for a live matchup and a player template; other classes
/// switch on these values.
/// </summary>
public enum BasketballPosition
{
    PointGuard,
    ShootingGuard,
    SmallForward,
    PowerForward,
    Center
}

public enum BracketStatus
{
    OnGoing,
    TeamAWinner,
    TeamBWinner
}

public enum CampaignScreenResult
{
    Team,
    Conference,
    Elimination,
    Playoffs
}

public enum Conference
{
    QUAVITIACup,
    Commisioner,
    Governors
}

/// <summary>
/// Value type, so updating a score on a copy leaves the original unchanged.
/// </summary>
public struct CurrentBattle
{
    public Teams teamA;
    public int teamAScore;
    public Teams teamB;
    public int teamBScore;
}

public enum DataStatus
{
    ongoing,
    completed
}

public enum PlayOffRound
{
    Quarter,
    Semi,
    Finals
}

public struct PlayerTemplate
{
    public string firstName;
    public string lastName;
    public string frontHeadLocation;
    public string sideHeadLocation;
    public string backHeadLocation;
    public string portraitLocation;
    public string exp1HeadLocation;
    public string exp2HeadLocation;
    public Teams currentTeam;
}

/// <summary>
/// VersusScreen.GetTeamGroupName maps Alaska through Ginebra to audio names and returns an empty
/// string for the last three.
/// </summary>
public enum Teams
{
    Alaska,
    BarakoBull,
    Blackwater,
    GlobalPort,
    Kia,
    Meralco,
    NLEX,
    Purefoods,
    RainOrShine,
    SanMiguel,
    TalkNText,
    Ginebra,
    Reserved2,
    Reserved3,
    SelectTeam
}
