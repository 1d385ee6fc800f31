/*
 * Runs one quarter of a two-on-two basketball match and carries the score between quarters. The
 * score, the quarter and the jump-ball winner are static, so they survive scene reloads. Awake
 * loads the configs, sets the clocks and subscribes to the ball's events. Start resolves the teams
 * and calls InitializeGame, which builds four players and then begins with either a jump ball or
 * an inbound. Each phase swaps the players' onReadyTriggered callback and counts ready reports in
 * playersReadyCount before play resumes. Update runs the game and shot clocks, and when the
 * quarter ends it pauses and loads the recap scene.
 */
using UnityEngine;
using System.Collections;
using InControl;
using RAIN.Core;
using RAIN.Minds;
using RAIN.BehaviorTrees;

public class BSGameManager : MonoBehaviour {

	/// <summary>
	/// Current quarter, starting at 1; PrepQuarterRestart increments it, and any value above 4
	/// counts as overtime in the label, the start-of-quarter logic and the winner check.
	/// </summary>
	public static int quarter = 1;
	/// <summary>
	/// Court side (courtBasketID, 1 or -1) of the player who won the last tip, written in
	/// OnJumpballTip and used to choose possession at the start of quarters 2 to 4.
	/// </summary>
	public static int jumpballWinnerID = 1;

	/// <summary>
	/// Clears the static match state so the next scene load starts a new game; Awake creates new
	/// trackers when they are null and flags the match as new.
	/// </summary>
	public static void Reset() {
		quarter = 1;
		momentumSide = 0;
		teamAStats = null;
		teamBStats = null;
	}

    public VirtualControl virtualControl;

    /// <summary>
    /// Touch buttons and stick whose sprites, size and stick mode follow the possession and user
    /// settings.
    /// </summary>
    [System.Serializable]
    public class VirtualControl
    {
        public Sprite shoot1Sprite;
        public Sprite evade1Sprite;
        public Sprite pass1Sprite;
        public Sprite block1Sprite;
        public Sprite steal1Sprite;
        public Sprite switch1Sprite;
        public Sprite shoot2Sprite;
        public Sprite evade2Sprite;
        public Sprite pass2Sprite;
        public Sprite block2Sprite;
        public Sprite steal2Sprite;
        public Sprite switch2Sprite;
        public TouchButtonControl button1;
        public TouchButtonControl button2;
        public TouchButtonControl button3;
        private Vector2 offsetButton1;
        private Vector2 offsetButton2;
        private Vector2 offsetButton3;
        /// <summary>
        /// Starts false, so the first UpdateStatus(false) returns early and the button sprites
        /// assigned in the scene stay as the offense set.
        /// </summary>
        bool isDefense = false;

        public TouchStickControl stickControl;
        private Vector2 offsetStick;
        private float knobRange;

        private int currentAnalogType;

        /// <summary>
        /// Stores the design-time offsets and knob range that Rescale scales from; it must run
        /// before Rescale, or every offset scales from zero.
        /// </summary>
        public void Initialize()
        {
            offsetButton1 = button1.Offset;
            offsetButton2 = button2.Offset;
            offsetButton3 = button3.Offset;
            offsetStick = stickControl.Offset;
            knobRange = stickControl.knobRange;
        }

        /// <summary>
        /// Scales controls and offsets from the stored originals, so repeated calls don't compound;
        /// for example, 0.3 is raised to 0.5 and 1.4 is lowered to 1.0.
        /// </summary>
        public void Rescale(float scale)
        {
            scale = scale < 0.5f ? 0.5f : scale;
            scale = scale > 1.0f ? 1.0f : scale;
            button1.transform.localScale = Vector3.one * scale;
            button2.transform.localScale = Vector3.one * scale;
            button3.transform.localScale = Vector3.one * scale;
            stickControl.transform.localScale = Vector3.one * scale;

            button1.Offset = offsetButton1 * scale;
            button2.Offset = offsetButton2 * scale;
            button3.Offset = offsetButton3 * scale;
            stickControl.Offset = offsetStick * scale;
            stickControl.knobRange = knobRange * scale;
        }

        /// <summary>
        /// Type 1 turns snapping to the first touch off and any other value turns it on; the stick
        /// is only written when the type changes, and currentAnalogType starts at 0.
        /// </summary>
        public void UpdateAnalogType(int _type)
        {
            if (currentAnalogType != _type)
            {
                currentAnalogType = _type;
                stickControl.snapToInitialTouch = currentAnalogType == 1 ? false : true;
            }
        }

        /// <summary>
        /// Swaps the three buttons between shoot/evade/pass and block/steal/switch, setting both
        /// the idle and busy sprite for each; repeat calls with the same flag do nothing.
        /// </summary>
        public void UpdateStatus(bool _isDefense)
        {
            if (isDefense == _isDefense)
                return;

            isDefense = _isDefense;

            if (!isDefense)
            {
                button1.button.IdleSprite = shoot1Sprite;
                button2.button.IdleSprite = evade1Sprite;
                button3.button.IdleSprite = pass1Sprite;
                button1.button.BusySprite = shoot2Sprite;
                button2.button.BusySprite = evade2Sprite;
                button3.button.BusySprite = pass2Sprite;
            }
            else
            {
                button1.button.IdleSprite = block1Sprite;
                button2.button.IdleSprite = steal1Sprite;
                button3.button.IdleSprite = switch1Sprite;
                button1.button.BusySprite = block2Sprite;
                button2.button.BusySprite = steal2Sprite;
                button3.button.BusySprite = switch2Sprite;
            }
        }
    }

    public GameObject timerPopup;
    public UnityEngine.UI.Text timerPopupText;

    public GameObject PlayerAvatarPrefab;
    public GameObject PlayerIndicatorPrefab;
    public GameObject PlayerControllerPrefab;
    public BTAsset aiBehaviorTree;

    public EndGame endGameDisplay;
    private TeamConfig teamConfig;
    private PlayerConfig playerConfig;
	private AdsConfig adsConfig;

	public Teams team1;
	public Teams team2;
	public BallController ball;

	public float gameTime;
	public float shotTime;
	public bool isInbound;
    public float gameClock;
    public float shotClock;
    public bool isPlay = false;
    public bool isStarted;

    /// <summary>
    /// Scoring streak between -3 and 3: positive values count consecutive baskets by court side 1
    /// and negative values by side -1 (see UpdateMomentum).
    /// </summary>
    public static int momentumSide = 0;

	public Vector3 startingPositionTeam1Player1;
	public Vector3 startingPositionTeam1Player2;
	public Vector3 startingPositionTeam2Player1;
	public Vector3 startingPositionTeam2Player2;
	public BasketController leftRing;
	public BasketController rightRing;

	private PlayerController t1p1Controller;
	private PlayerController t1p2Controller;
	private PlayerController t2p1Controller;
	private PlayerController t2p2Controller;
    private bool isCompletelyInitialized = false;

    private BasketballTeam team1Stats;
    private BasketballTeam team2Stats;
    
	private BasketPlayer t1p1Stats;
	private BasketPlayer t1p2Stats;
	private BasketPlayer t2p1Stats;
	private BasketPlayer t2p2Stats;
    /// <summary>
    /// One ready report is expected from each of the four controllers before a jump ball or inbound
    /// resumes play.
    /// </summary>
    private int playerReadyCountNeeded = 4;
    private int playersReadyCount=0;
    
    /// <summary>
    /// Static trackers for court side 1 (A) and side -1 (B); they keep the score across quarters
    /// until Reset sets them to null.
    /// </summary>
    public static TeamStatsTracker teamAStats;
    public static TeamStatsTracker teamBStats;
    public static int userJerseyIndex;

    private InputDevice inputDevice;
    
    public ScoreboardDisplay scoreboardDisplay;
    public PerlinShake cameraShake;
    public MeshRenderer courtFloor;
    /// <summary>
    /// Set only when Awake had to create teamAStats, which gates the analytics calls in Start.
    /// </summary>
    private bool isNewGame = false;
    public bool quarterHasEnded=false;
    
    public GameObject InControl;
    public QuarterScreen quarterScreen;
	private bool gameEnded;
    private bool isPaused;

    /// <summary>
    /// Game-clock threshold for the next countdown beep; Update lowers it by one after each beep,
    /// so one beep plays per second from 10 down.
    /// </summary>
    float CountdownBeep = 10;
    public int randomInbounder = 1;

	void Awake () {
        // Config assets come from Resources and the clocks from the settings, so this must all be
        // ready before Start builds the players.
        QUAVITIAPref.LoadUserSettings();
		
		// The trackers are created only when null, so a reload between quarters keeps the running
		// score.
		if (teamAStats == null) {
			isNewGame = true;
			teamAStats = new TeamStatsTracker();
		}
		if (teamBStats == null) {
			teamBStats = new TeamStatsTracker();
		}

        playerConfig = Resources.Load("Players/Players") as PlayerConfig;
		teamConfig = Resources.Load("Teams/Teams") as TeamConfig;
        adsConfig = Resources.Load("Ads/AdsConfig") as AdsConfig;

        isPlay = false;

        // Quarter length in seconds is 60 × (2 + game_time_index); for example, index 0 gives 120
        // and index 1 gives 180.
        int timePlus = 2;
        int timeMultiply = 1;
        gameTime = 60 * (timePlus + BSGameplaySettings.game_time_index * timeMultiply);
	    gameClock = gameTime;
        shotTime = 24;
        shotClock = shotTime;
	    scoreboardDisplay.UpdateGameClock(gameTime);
        BSDebugger.Log("UpdateClockB");
	    scoreboardDisplay.UpdateShotClock(shotClock);

		// Every scoring and stat update below arrives through these ball events, and each handler
		// receives the player involved.
		ball.OnReadyForInbound += new System.Action<PlayerController>(OnReadyForInbound);
		ball.OnRebound += new System.Action<PlayerController>(OnRebound);
		ball.OnSteal += new System.Action<PlayerController>(OnSteal);
		ball.OnBlock += new System.Action<PlayerController>(OnBlock);
        ball.OnDunking += new System.Action<PlayerController>(OnDunking);
		ball.OnDunkSuccess += new System.Action<PlayerController>(OnDunkSuccess);
		ball.OnAttemptTwo += new System.Action<PlayerController>(OnAttemptTwo);
		ball.OnAttemptThree += new System.Action<PlayerController>(OnAttemptThree);
		ball.OnScoreTwo += new System.Action<PlayerController>(OnScoreTwo);
		ball.OnScoreThree += new System.Action<PlayerController>(OnScoreThree);
		ball.OnAssist += new System.Action<PlayerController>(OnAssist);
		ball.OnTurnover += new System.Action<PlayerController>(OnTurnover);
		ball.OnJumpballTip += new System.Action<PlayerController>(OnJumpballTip);
		ball.OnShotMissed += new System.Action<PlayerController>(OnShotMissed);
	}

	/// <summary>
	/// Null-checked, unlike the other ball handlers, so a dunk event with no player is ignored.
	/// </summary>
	private void OnDunking (PlayerController obj) {
        if (obj != null)
            obj.statsTracker.dunksAttempt++;
	}
	
    
	// Use this for initialization
	void Start () {
		// Without a prior team selection, two default teams and the first two starters of each are
		// written into the selection manager, so the code below reads every match from that
		// manager.
		if (TeamPlayerSelectionManager.Instance.Team1 == null) {
			//TEST
			team1 = Teams.Ginebra;
			team2 = Teams.TalkNText;
	        team1Stats = teamConfig.GetTeam(team1);
	        team2Stats = teamConfig.GetTeam(team2);
	
	        var starters = playerConfig.GetStarters(team1);
	        t1p1Stats = starters[0];
	        t1p2Stats = starters[1];

	        var starters2 = playerConfig.GetStarters(team2);
	        t2p1Stats = starters2[0];
	        t2p2Stats = starters2[1];
		
			TeamPlayerSelectionManager.Instance.SetTeam1 (team1Stats, t1p1Stats, t1p2Stats);
			TeamPlayerSelectionManager.Instance.SetTeam2 (team2Stats, t2p1Stats, t2p2Stats);
        }

        team1 = TeamPlayerSelectionManager.Instance.Team1.TeamID;
		team2 = TeamPlayerSelectionManager.Instance.Team2.TeamID;
		
		// The trackers keep the team order: A always belongs to team1 (court side 1) and B to
		// team2.
		teamAStats.SetTeam (team1);
		teamBStats.SetTeam (team2);
		
        team1Stats = teamConfig.GetTeam(team1);
        team2Stats = teamConfig.GetTeam(team2);
        // Labels are passed in right-left order: team2 on the left and team1 on the right,
        // matching the score calls below.
        scoreboardDisplay.UpdateTeamLabel(team2Stats.displayName, team1Stats.displayName);
        
        t1p1Stats = TeamPlayerSelectionManager.Instance.Team1Player1;
		t1p2Stats = TeamPlayerSelectionManager.Instance.Team1Player2;
        t2p1Stats = TeamPlayerSelectionManager.Instance.Team2Player1;
		t2p2Stats = TeamPlayerSelectionManager.Instance.Team2Player2;
		
		if (isNewGame) {
			AnalyticsManager.instance.SingleTeamSelect(team1, team2);
			AnalyticsManager.instance.TeamSelect(t1p1Stats.formattedName,t1p2Stats.formattedName,t2p1Stats.formattedName,t2p2Stats.formattedName);
		}
		
		// The court floor texture is loaded by the path named in the ads config.
		courtFloor.renderer.material.mainTexture = Resources.Load<Texture2D>(adsConfig.courtMainTex);

	    InitializeGame();

        BSSoundManager.instance.Play(BSSoundManager.SoundClipName.Crowd_cheer, 1, false);
        
        UpdateQuarterDisplay();
        
        scoreboardDisplay.UpdateScoreRight(teamAStats.GetOverallScore());
		scoreboardDisplay.UpdateScoreLeft(teamBStats.GetOverallScore());
		
		// Initialize captures the layout before any Rescale, and the saved analog type is applied
		// right after.
		virtualControl.Initialize();
        
        virtualControl.UpdateAnalogType(BSGameplaySettings.analog_type);
        
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    
	/// <summary>
	/// Quarters 1 to 4 get ordinal labels, and any quarter above 4 shows "OT".
	/// </summary>
	private void UpdateQuarterDisplay () {
		string quarterText = "1st";
        if (quarter == 2) {
	        quarterText = "2nd";
        } else if (quarter == 3) {
			quarterText = "3rd";
		} else if (quarter == 4) {
			quarterText = "4th";
		} else if (quarter > 4) {
			quarterText = "OT";
		}
		scoreboardDisplay.UpdateQuarterLabel(quarterText);
	}

    
	/// <summary>
	/// Each player queues the Jumper state and reports ready through OnPlayerReadyTriggered; after
	/// four reports the ball is tipped.
	/// </summary>
	private void StartJumpBall () {
        ball.PrepJumpBall();
        ChangeAllPlayersState(PlayerController.ActionStateID.Jumper);
        playersReadyCount = 0;
        t1p1Controller.onReadyTriggered = OnPlayerReadyTriggered;
        t1p2Controller.onReadyTriggered = OnPlayerReadyTriggered;
        t2p1Controller.onReadyTriggered = OnPlayerReadyTriggered;
        t2p2Controller.onReadyTriggered = OnPlayerReadyTriggered;
    }


	private void ChangeAllPlayersState (PlayerController.ActionStateID stateID) {
         t1p1Controller.QueueActionState(stateID);
         t1p2Controller.QueueActionState(stateID);
         t2p1Controller.QueueActionState(stateID);
         t2p2Controller.QueueActionState(stateID);
    }


	/// <summary>
	/// Players are created before they are wired, because UpdatePlayerController reads the avatar's
	/// GameObjectHolder, which CreatePlayers parents under each controller.
	/// </summary>
	private void InitializeGame () {
        CreatePlayers(out t1p1Controller, startingPositionTeam1Player1, "Player1");
        CreatePlayers(out t1p2Controller, startingPositionTeam1Player2, "Teammate");
        CreatePlayers(out t2p1Controller, startingPositionTeam2Player1, "MatchUp1");
        CreatePlayers(out t2p2Controller, startingPositionTeam2Player2, "MatchUp2");

        // Only t1p1 takes the user's Control state; team1 is court side 1 attacking rightRing, and
        // team2 is side -1 attacking leftRing.
        UpdatePlayerController(t1p1Controller, PlayerController.ActionStateID.Control, 1, t1p2Controller, t2p1Controller, 1);
        UpdatePlayerController(t1p2Controller, PlayerController.ActionStateID.AutoControl, 1, t1p1Controller, t2p2Controller, 2);
        UpdatePlayerController(t2p1Controller, PlayerController.ActionStateID.AutoControl, -1, t2p2Controller, t1p1Controller, 1);
        UpdatePlayerController(t2p2Controller, PlayerController.ActionStateID.AutoControl, -1, t2p1Controller, t1p2Controller, 2);
        
        // Sorts each pair so slot 1 holds the lower position value, breaking a tie by giving slot
        // 1 the shorter player; this runs after wiring, so the user always controls the slot-1
        // player.
        if (t1p1Stats.position > t1p2Stats.position) {
			var temp = t1p1Stats;
			t1p1Stats = t1p2Stats;
			t1p2Stats = temp;
        }
        if (t1p1Stats.position == t1p2Stats.position && t1p1Stats.height > t1p2Stats.height) {
			var temp = t1p1Stats;
			t1p1Stats = t1p2Stats;
			t1p2Stats = temp;
        }
        if (t2p1Stats.position > t2p2Stats.position) {
	        var temp = t2p1Stats;
	        t2p1Stats = t2p2Stats;
	        t2p2Stats = temp;
        }
        if (t2p1Stats.position == t2p2Stats.position && t2p1Stats.height > t2p2Stats.height) {
	        var temp = t2p1Stats;
	        t2p1Stats = t2p2Stats;
	        t2p2Stats = temp;
        }

        // With userJerseyIndex 0, team1 wears the home jersey and team2 the away one; any other
        // value swaps them.
        UpdateAvatar(t1p1Controller, t1p1Stats, team1Stats, userJerseyIndex == 0);
        UpdateAvatar(t1p2Controller, t1p2Stats, team1Stats, userJerseyIndex == 0);
        UpdateAvatar(t2p1Controller, t2p1Stats, team2Stats, userJerseyIndex != 0);
        UpdateAvatar(t2p2Controller, t2p2Stats, team2Stats, userJerseyIndex != 0);

        LoadPlayerRating(t1p1Controller, t1p1Stats);
        LoadPlayerRating(t1p2Controller, t1p2Stats);
        LoadPlayerRating(t2p1Controller, t2p1Stats);
        LoadPlayerRating(t2p2Controller, t2p2Stats);

		// Initialize runs after ratings and avatars are set, and only then are the controllers
		// added to the trackers.
		t1p1Controller.Initialize();
		t1p2Controller.Initialize();
		t2p1Controller.Initialize();
		t2p2Controller.Initialize();
        
		teamAStats.LoadPlayer(t1p1Controller);
		teamAStats.LoadPlayer(t1p2Controller);
		teamBStats.LoadPlayer(t2p1Controller);
		teamBStats.LoadPlayer(t2p2Controller);
		
		isCompletelyInitialized = true;
		// The first quarter and every overtime open with a jump ball; quarters 2 and 3 give the
		// ball to the side that lost the opening tip, and quarter 4 gives it to the winner.
		if (quarter == 1) {
			BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_tip_off, 1, false);
			StartJumpBall();
		}else if (quarter > 4) {
			BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_tip_off, 1, false);
			StartJumpBall();
		}
		else {
			if (quarter == 4) {
				ball.teamID = jumpballWinnerID;
			}
			else {
				ball.teamID = -jumpballWinnerID;
			}
			StartQuarterInbound();
		}
	}
	
	/// <summary>
	/// Sets possession again, refills both clocks and puts the ball at the inbound spot before
	/// handing off to OnReadyForInbound.
	/// </summary>
	private void StartQuarterInbound () {
		BSDebugger.Log(quarter+"QUARTER");
		if(quarter == 4){
			ball.teamID = jumpballWinnerID;
		}
		else{
			ball.teamID = -jumpballWinnerID;
		}
		gameClock = gameTime;
        shotClock = shotTime;
        // The base spot is mirrored by -teamID on x and z, and y is set to the ball radius so the
        // ball rests on the floor.
        Vector3 inboundPosition = BSGameplaySettings.INBOUND_OFF_POSITION_2;
		inboundPosition.x *= -ball.teamID;
		inboundPosition.z *= -ball.teamID;
		inboundPosition.y = ball.ballRadius;
		ball.ChangePosition(inboundPosition);
		
		if (quarter == 2) {
			BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_2nd_Quarter, 1, false);
		}else if (quarter == 3) {
			BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_3rd_Quarter, 1, false);
		}else if (quarter == 4) {
			BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_4th_Quarter, 1, false);
		}
		OnReadyForInbound(null);
	}

	/// <summary>
	/// Copies a player's identity, looks and team jersey onto the avatar; UpdateTexture runs last
	/// so it uses every jersey field set above.
	/// </summary>
	private void UpdateAvatar (PlayerController controller, BasketPlayer stats, BasketballTeam teamStats, bool isHome) {
		controller.id = stats.currentIndex;

		var gameObjectHolder = controller.PlayerAvatarGO.GetComponent<GameObjectHolder>();
		gameObjectHolder.bodyRenderer.material = stats.bodyMaterial2;

		// Both jersey materials are loaded, and isHome decides which one is used.
		Material homeJerseyMaterial = (Material)Resources.Load (teamStats.homeJerseyLocation);
		Material awayJerseyMaterial = (Material)Resources.Load (teamStats.awayJerseyLocation);
		
		controller.isLefty = stats.isLefty;
		controller.height = stats.height;
		controller.jumpshotLeap = stats.jumpshotLeap;

        var faceManager = controller.PlayerAvatarGO.GetComponent<FaceSwapper>();
		faceManager.InitializeHeads(stats.backHead, stats.sideHead, stats.frontHead, stats.exp1Head, stats.exp2Head);
		
		var jerseyModifier = controller.PlayerAvatarGO.GetComponent<JerseyModifier>();
		jerseyModifier.number = stats.jerseyNumber + string.Empty;
		jerseyModifier.name = stats.lastName;
		
		var bodyTypeModifier = controller.PlayerAvatarGO.GetComponent<BodyTypeModifier>();
		bodyTypeModifier.ChangeBodyType(stats.bodyMaterial2, stats.bodyFigureIndex);

        // A font is replaced only when the team gives a non-empty location; otherwise the avatar
        // keeps its current font.
        if (teamStats.numberFontLocation != string.Empty)
        {
            Font font = (Font)Resources.Load(teamStats.numberFontLocation);
            jerseyModifier.numberFont = font;
        }
        if (teamStats.nameFontLocation != string.Empty)
        {
            Font font = (Font)Resources.Load(teamStats.nameFontLocation);
            jerseyModifier.nameFont = font;
        }
		if (isHome) {
			jerseyModifier.jerseyMaterial = homeJerseyMaterial;
			jerseyModifier.fontColor = teamStats.homeFontColor;
		}
		else {
			jerseyModifier.jerseyMaterial = awayJerseyMaterial;
			jerseyModifier.fontColor = teamStats.awayFontColor;
		}
		jerseyModifier.UpdateTexture();
	}


	/// <summary>
	/// Copies ratings field by field (shoot takes threePoints and strength takes rebound), then
	/// scales the body by height.
	/// </summary>
	private void LoadPlayerRating (PlayerController controller, BasketPlayer stats) {
		controller.rating.dunk.baseValue = stats.dunk;
		controller.rating.shoot.baseValue = stats.threePoints;
		controller.rating.block.baseValue = stats.block;
		controller.rating.dribble.baseValue = stats.dribble;
		controller.rating.pass.baseValue = stats.pass;
		controller.rating.steal.baseValue = stats.steal;
		controller.rating.speed.baseValue = stats.speed;
		controller.rating.strength.baseValue = stats.rebound;
		
		
		float h = stats.height;
		// Scale is 0.6 + 0.4 × height / 66, so 66 gives 1.0 and 72 gives about 1.036; a height of
		// zero or less leaves the scale unchanged.
		if (h > 0) {
			controller.thisTransform.localScale = Vector3.one * (0.6f + 0.4f * (h / 66));
		}
	}

	/// <summary>
	/// Picks the attacking basket from the court side, attaches a new indicator that follows the
	/// player, and sets up input control only for the Control state.
	/// </summary>
	private void UpdatePlayerController (PlayerController controller, PlayerController.ActionStateID actionStateID,
		int teamID, PlayerController teammate, PlayerController matchup, int playerID) {
		BasketController basket = null;
		if (teamID == 1) {
			basket = rightRing;
		} else {
			basket = leftRing;
		}

		var go = Instantiate (PlayerIndicatorPrefab) as GameObject;
		var indicator = go.GetComponent<PlayerIndicator>();
		controller.playerIndicator = indicator;
		indicator.targetTransform = controller.thisTransform;
		
        controller.SetupControl(actionStateID == PlayerController.ActionStateID.Control, true, false);
		UpdatePlayerController(controller, basket, actionStateID, teamID, teammate, matchup, playerID);
	}


	/// <summary>
	/// Stores the references and ids each controller uses in play; the hand anchors come from the
	/// avatar's GameObjectHolder found among the children.
	/// </summary>
	private void UpdatePlayerController (PlayerController controller, BasketController basket, PlayerController.ActionStateID actionStateID,
		int teamID, PlayerController teammate, PlayerController matchup, int playerID) {
		controller.isGrounded = true;
		controller.basketController = basket;
		controller.rightHandTransform = controller.transform.GetComponentInChildren<GameObjectHolder>().RightHandBall;
		controller.leftHandTransform = controller.transform.GetComponentInChildren<GameObjectHolder>().LeftHandBall;
		controller.ball = ball;
		controller.mainActionStateID = actionStateID;
		controller.courtBasketID = teamID;
		controller.teammatePlayer = teammate;
		controller.originalMatchup = matchup;
		controller.playerID = playerID;
	}


	/// <summary>
	/// Builds one player: a controller object with the avatar as its child at the start position,
	/// and its AI rig given the shared behavior tree with an empty binding list.
	/// </summary>
	private void CreatePlayers (out PlayerController playerController, Vector3 startingPosition, string name) {
		var go = Instantiate (PlayerControllerPrefab) as GameObject;
		playerController = go.GetComponent<PlayerController>();
		var go2 = Instantiate (PlayerAvatarPrefab) as GameObject;
		go2.transform.parent = go.transform;
		go.transform.position = startingPosition;
		playerController.PlayerAvatarGO = go2;
		go.name = name;
		playerController.gameManager = this;
		
		AIRig ai = go.GetComponent<AIRig>();
		BasicMind m = (BasicMind)ai.AI.Mind;
		m.SetBehavior(aiBehaviorTree,new System.Collections.Generic.List<BTAssetBinding>());
		// The rig's awake and start steps are called directly, right after the behavior is set.
		ai.AIAwake();
		ai.AIStart ();
	}
    
    
    /// <summary>
    /// Disabling the ball and the four controller components stops their per-frame updates while
    /// paused.
    /// </summary>
    public void Pause (bool willPause)
    {
        isPaused = willPause;
        ball.enabled = !willPause;
        t1p1Controller.enabled = !willPause;
        t1p2Controller.enabled = !willPause;
        t2p1Controller.enabled = !willPause;
        t2p2Controller.enabled = !willPause;
    }
    
    /// <summary>
    /// Unpauses, applies any analog type changed in settings, and turns the input object back on.
    /// </summary>
    public void Continue ()
    {
        Pause (false);
        virtualControl.UpdateAnalogType(BSGameplaySettings.analog_type);
        InControl.SetActive(true);
    }
    
    public void Exit ()
    {
        SceneLoader.LoadScene("ScreenTest");
    }
    
	// Update is called once per frame
	void Update () {
         // The menu button toggles pause only when SettingsPanel.Show returns true, and it also
         // turns the input object off.
         inputDevice = global::InControl.InputManager.ActiveDevice;
        if (inputDevice.MenuWasPressed)
        {
            if (SettingsPanel.Show(true))
            {
                InControl.SetActive(false);
                Pause(!(isPaused));
            }
        }    
        
        if (isPaused)
            return;
            
         // The user plays court side 1, so a ball teamID of -1 switches the buttons to the defense
         // set.
         virtualControl.UpdateStatus(ball.teamID == -1);
        
		if (Input.GetKeyDown(KeyCode.Space)) {
            gameClock = 7;
		}
		
        // Runs before the initialization and timer checks. If the clock jumps below the threshold,
        // for example to 7 with the threshold at 10, one beep plays per frame until the threshold
        // drops below the clock.
        if (gameClock > 0 && gameClock <= CountdownBeep){
            BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_countdown_beep,1,false);
            CountdownBeep -= 1;
        }
        
        if (!isCompletelyInitialized)
            return;
        
        if (BSDebugger.instance.offTimer)
            return;
        
        if (isStarted) {
			Play();
        }
        
        // Once the buzzer has sounded, this runs every frame until PreEndGame finds the ball in a
        // state that lets the quarter end.
        if(quarterHasEnded)
        {
            PreEndGame();
        }
	}
	
	/// <summary>
	/// Above 24 seconds the game clock always runs; at 24 or below it runs only while isPlay is
	/// set. The shot clock runs only while it is below the game clock.
	/// </summary>
	private void Play () {
		if (gameClock > 0) {
            if (gameClock > 24 || isPlay){
                gameClock -= Time.deltaTime;
            }
            
			// When the game clock is at or below the shot clock, the shot clock stops and the
			// display shows the game clock in both places.
			if (isPlay && gameClock > shotClock) {
		        if (shotClock > 0) {
		            shotClock -= Time.deltaTime;
                }
		        else {
		            EndShotClock();
		        }
			} 

            UpdateClockDisplay();
		}
		else {
            // The buzzer plays only on the first frame the clock runs out, because quarterHasEnded
            // is set right after.
            if (!quarterHasEnded) {
	            BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_buzzer, 1, false);
            }
		    quarterHasEnded = true;
		}
		
		UpdateTimerPopup();
	}

    /// <summary>
    /// Shows the game clock under 15 seconds, cut to tenths; for example, 12.37 becomes 123 and
    /// then 12.3. The popup is hidden once the quarter ends.
    /// </summary>
    private void UpdateTimerPopup () {
	    float time = gameClock;
		if (time < 15 && !quarterHasEnded) {
			if (!timerPopup.activeSelf) {
            	timerPopup.SetActive(true);
            }
		    float t = ((int)(time * 10))/10.0f;
		    timerPopupText.text = string.Format("{0:0.0}", t);
		} else if (timerPopup.activeSelf) {
			timerPopup.SetActive(false);
		}
	}

    
    private void UpdateClockDisplay ()
    {
        scoreboardDisplay.UpdateGameClock(gameClock);
        if (gameClock > shotClock)
        {
            scoreboardDisplay.UpdateShotClock(shotClock);
        }
        else
        {
            scoreboardDisplay.UpdateShotClock(gameClock);
        }
    }
    
    /// <summary>
    /// Starts play and refills the shot clock to shotTime, so every handler that calls this also
    /// resets the shot clock.
    /// </summary>
    public void TimeOn ()
    {
        isPlay = true;
        shotClock = shotTime;
        UpdateClockDisplay();
    }

    /// <summary>
    /// Stops play and refills the shot clock, leaving the game clock stopped too once it is at or
    /// below 24 seconds.
    /// </summary>
    public void TimeOff ()
    {
        isPlay = false;
        shotClock = shotTime;
        UpdateClockDisplay();
    }
    
    public void DunkSuccess()
    {
        cameraShake.PlayShake();
    }
       
    /// <summary>
    /// A ball already in the air as a shot is not a violation. Otherwise possession flips, a
    /// turnover is charged to the holder, and the ball drops to the floor before an inbound.
    /// </summary>
    private void EndShotClock ()
    {
        var statusID = ball.currentStatusID;

        if (statusID == BallController.StatusID.Shot) {
            return;
        }
        BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_buzzer,1,false);
        BSSoundManager.instance.Play(BSSoundManager.SoundClipName.Commentator_shotclock_violation, 1, false);
        isPlay = false;
        ball.teamID = -ball.teamID;
        if( ball.ownerPlayer != null) {
	        OnTurnover(ball.ownerPlayer);
	        ball.ownerPlayer.animatorController.hasBall = false;
			ball.ownerPlayer.animatorController.isBallHandle = false;
        }
        ball.originalPosition = ball.thisTransform.position;
        ball.targetPosition = ball.originalPosition.FloorPosition() + Vector3.up * ball.ballRadius;
        ball.elapsed = 0;
        // Drop time and bounce come from the ball's height; for example, a height of 2 gives a
        // duration of 0.5 and a next lob of 1.
        ball.duration = ball.thisTransform.position.y * 0.25f;
        ball.lob = 0;
        ball.nextLob = ball.thisTransform.position.y * 0.5f;
        OnReadyForInbound(null);
    }

	/// <summary>
	/// The quarter doesn't end while a shot is in the air or while an inbound or loose ball has no
	/// owner, so a last shot can still count.
	/// </summary>
	private void PreEndGame() {
		var statusID = ball.currentStatusID;
		if ((statusID == BallController.StatusID.Shot)
		    ||(statusID == BallController.StatusID.Inbound && ball.ownerPlayer == null)
		    ||(statusID == BallController.StatusID.LooseBall && ball.ownerPlayer == null)) {
			return;
		}
		EndGame();
	}

    /// <summary>
    /// Hands off to PrepQuarterRestart, which guards against repeated calls.
    /// </summary>
    private void EndGame ()
    {

		if (quarter < 4) {
			PrepQuarterRestart ();
		}else{
			PrepQuarterRestart ();
		}
    }


	/// <summary>
	/// gameEnded stops a second call from incrementing the quarter twice, because Update keeps
	/// calling in while quarterHasEnded is set.
	/// </summary>
	private void PrepQuarterRestart () {
		if (gameEnded) {
			return;
		}
		gameEnded = true;
		quarter++;
		isPlay = false;
		BSDebugger.Log("END OF QUARTER");
	    StartCoroutine (ShowQuarterWindow ());
		InControl.SetActive(false);
		Pause (true);
	}


	/// <summary>
	/// Runs after quarter has been incremented, so quarter above 4 means regulation or overtime is
	/// over. For example, quarter 5 with A at 40 and B at 38 shows team1 as the winner, while a tie
	/// shows the end-of-quarter display and play goes on.
	/// </summary>
	private IEnumerator ShowQuarterWindow () {
		yield return(new WaitForSeconds(1));
		BSDebugger.Log("END QUARTER!!!!!!");
		if (quarter > 4 && teamAStats.GetOverallScore () > teamBStats.GetOverallScore ()) {
			BSSoundManager.instance.PlayWinner (team1);
			endGameDisplay.ShowWinner(teamConfig.GetTeam (team1).logoLocation);
		}
		else if (quarter > 4 && teamBStats.GetOverallScore () > teamAStats.GetOverallScore ()) {
			BSSoundManager.instance.PlayWinner (team2);
			endGameDisplay.ShowWinner(teamConfig.GetTeam (team2).logoLocation);
		}
		else{
			endGameDisplay.ShowEndQuarter();
		}
			yield return(new WaitForSeconds(5));
			BSDebugger.Log("Display quarter screen");
			// Both outcomes load the recap scene after five seconds.
			SceneLoader.LoadScene("quarterrecap");
	}
    
	/// <summary>
	/// Counts calls in the shared playersReadyCount, and the fifth call restarts the quarter: flags
	/// are cleared, the label refreshed, the ball placed for an inbound and play started two
	/// seconds later.
	/// </summary>
	public void OnStartQuarter () {
		playersReadyCount++;
		if(playersReadyCount >= 5){
			quarterHasEnded = false;
            gameEnded = false;
                UpdateQuarterDisplay();
                InControl.SetActive(true);
                StartQuarterInbound();
                playersReadyCount = 0;
                StartCoroutine (StartGameQuarter ());
		    BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_whistle);
		}
	}
	
	/// <summary>
	/// After the delay, each player drops its queued actions, returns to its main state, and the
	/// inbounder is sent to Pass.
	/// </summary>
	private IEnumerator StartGameQuarter () {
        yield return(new WaitForSeconds(2));
		TimeOn();
		t1p1Controller.ClearActionQueue();
		t1p2Controller.ClearActionQueue();
		t2p1Controller.ClearActionQueue();
		t2p2Controller.ClearActionQueue();
		t1p1Controller.ChangeActionState (t1p1Controller.mainActionStateID);
		t1p2Controller.ChangeActionState (t1p2Controller.mainActionStateID);
		t2p1Controller.ChangeActionState (t2p1Controller.mainActionStateID);
		t2p2Controller.ChangeActionState (t2p2Controller.mainActionStateID);
		ball.ownerPlayer.ChangeActionState(PlayerController.ActionStateID.Pass);
		isInbound = false;
	}

	/// <summary>
	/// After all four jumpers report ready, the counter resets and the ball is tipped.
	/// </summary>
	private void OnPlayerReadyTriggered (PlayerController player) {
		playersReadyCount++;
        if (playersReadyCount >= playerReadyCountNeeded) {
			playersReadyCount = 0;
			ball.Jumpball ();
		    BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_whistle);
		}
	}

	/// <summary>
	/// Stops the clocks, empties the ball's owner, and sends all four players to the Inbound state
	/// with OnPlayerInboundReady installed for their ready reports.
	/// </summary>
	private void OnReadyForInbound (PlayerController player) {

        randomInbounder = Random.value > 0.5f ? 1 : 2;
        
		TimeOff();

        isInbound = true;
		playersReadyCount = 0;
		ball.ownerPlayer = null;
		ball.currentStatusID = BallController.StatusID.Inbound;
        ChangeAllPlayersState (PlayerController.ActionStateID.Inbound);
        t1p1Controller.onReadyTriggered = OnPlayerInboundReady;
        t1p2Controller.onReadyTriggered = OnPlayerInboundReady;
        t2p1Controller.onReadyTriggered = OnPlayerInboundReady;
        t2p2Controller.onReadyTriggered = OnPlayerInboundReady;
        
	}

	private void OnQuarterStartReady () {
	}
	

	/// <summary>
	/// Once all four players are ready, play resumes with the ball holder passing in;
	/// ball.ownerPlayer must have been set during the inbound phase.
	/// </summary>
	private void OnPlayerInboundReady (PlayerController player) {
		playersReadyCount++;
		if (playersReadyCount >= playerReadyCountNeeded) {
			isStarted = true;
			playersReadyCount = 0;
			TimeOn();
			t1p1Controller.ChangeActionState (t1p1Controller.mainActionStateID);
			t1p2Controller.ChangeActionState (t1p2Controller.mainActionStateID);
			t2p1Controller.ChangeActionState (t2p1Controller.mainActionStateID);
			t2p2Controller.ChangeActionState (t2p2Controller.mainActionStateID);
			ball.ownerPlayer.ChangeActionState(PlayerController.ActionStateID.Pass);
			isInbound = false;
		}
	}
	
	/// <summary>
	/// Returns the given side's score minus the other side's; for example, with A at 20 and B at
	/// 15, side -1 gets -5.
	/// </summary>
	public int GetPointDifferential (int playerCourtID) {
		TeamStatsTracker lTeam = null;
		TeamStatsTracker rTeam = null;
		if (playerCourtID == 1){
			lTeam = teamAStats;
			rTeam = teamBStats;
		} else {
			lTeam = teamBStats;
			rTeam = teamAStats;
		}
	    return lTeam.GetOverallScore() - rTeam.GetOverallScore();
	}
	
	#region >> BALL STATUS METHODS

	private void OnRebound (PlayerController player) {
		player.statsTracker.reboundSuccess++;
	}

	private void OnSteal (PlayerController player) {
		player.statsTracker.stealSuccess++;
		BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_stolen, 1, false);
	}

	private void OnBlock (PlayerController blockerPlayer) {
		blockerPlayer.statsTracker.blockSuccess++;
		BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_blocked, 1, false);
	}

	private void OnAttemptTwo (PlayerController player) {
		player.statsTracker.twoPointsAttempt++;
	}

	private void OnAttemptThree(PlayerController player) {
		player.statsTracker.threePointsAttempt++;
	}
	
	/// <summary>
	/// A basket by the other side first resets the streak to zero, then the scorer's side is added
	/// and the total is clamped to ±3. For example, -2 becomes 0 and then 1 after a side 1 basket,
	/// and three straight side 1 baskets light up rightRing.
	/// </summary>
	private void UpdateMomentum(PlayerController player)
	{
		if (player.courtBasketID > 0 && momentumSide < 0) {
		    momentumSide = 0;
		} else if (player.courtBasketID < 0 && momentumSide > 0) {
            momentumSide = 0;
        }
		momentumSide += player.courtBasketID;
		        
		int max = 3;
		momentumSide = momentumSide > max ? max : momentumSide;
		momentumSide = momentumSide < -max ? -max : momentumSide;
		if (momentumSide >= max) {
			rightRing.EnableLightning(true);
		}else{
			rightRing.EnableLightning(false);
		}
		if (momentumSide <= -max) {
			leftRing.EnableLightning(true);
		}else{
			leftRing.EnableLightning(false);
		}
	}
	
	/// <summary>
	/// Side 1 points go to tracker A and the right score, and any other side goes to B and the left
	/// score; momentum is updated afterwards.
	/// </summary>
	private void BasketScored(PlayerController player, int points) {
	    if (player.courtBasketID == 1) {
		    teamAStats.AddScore(points, quarter);
		    scoreboardDisplay.UpdateScoreRight(teamAStats.GetOverallScore());
	    }
	    else {
		    teamBStats.AddScore(points, quarter);
		    scoreboardDisplay.UpdateScoreLeft(teamBStats.GetOverallScore());
	    }
	    scoreboardDisplay.ShowScoreBoard();
	    UpdateMomentum(player);
    }
	
    /// <summary>
    /// A dunk after the buzzer is ignored. The electrified effect uses the momentum level from
    /// before this basket, since BasketScored updates momentumSide later.
    /// </summary>
    private void OnDunkSuccess(PlayerController player)
    {
        if (quarterHasEnded)
            return;
            
	    player.statsTracker.dunksSuccess++;
	    if (player.GetTeamMomentumLevel() >= 3) {
	    	BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_Electrified_Dunk);
	        player.basketController.PlayDebris();
	    }
	    BasketScored(player, 2);
	    BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Crowd_cheer,1,false);
	    BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_dunk_success, 1, false);
	    
    }

	private void OnScoreTwo (PlayerController player) {
		player.statsTracker.twoPointsScored++;
		BasketScored(player, 2);
		BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_net, 1, false);
		BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_2pts_scored, 1, false);
	}

	private void OnScoreThree (PlayerController player) {
		player.statsTracker.threePointsScored++;
		BasketScored(player, 3);
		BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_net,1,false);
		BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_3pts_scored, 1, false);
	}

	private void OnAssist (PlayerController player) {
		player.statsTracker.assist++;
		BSDebugger.Log("OnAssist "+player.gameObject.name);
	}

	/// <summary>
	/// The turnover resets the shot clock through TimeOn while either clock still has time.
	/// </summary>
	private void OnTurnover (PlayerController player) {
		player.statsTracker.turnover++;
		BSDebugger.Log("OnTurnover "+player.gameObject.name);
        if (shotClock > 0 || gameClock > 0) {
            TimeOn();
        }
	}

	/// <summary>
	/// Records the tip winner's court side, which sets possession for later quarters, and starts
	/// the game clock.
	/// </summary>
	private void OnJumpballTip (PlayerController player) {
		BSDebugger.Log("OnJumpballTip "+player.gameObject.name);
		jumpballWinnerID = player.courtBasketID;
        isStarted = true;
		TimeOn();
	}

	/// <summary>
	/// A miss during live play resets the shot clock to shotTime through TimeOn.
	/// </summary>
	private void OnShotMissed(PlayerController player)
	{
        if (isPlay)
		    TimeOn();
	
		BSSoundManager.instance.Play (BSSoundManager.SoundClipName.SoundEffects_ring, 1, false);
		BSSoundManager.instance.Play (BSSoundManager.SoundClipName.Commentator_missed_shot, 1, false);
	}

	#endregion

}
