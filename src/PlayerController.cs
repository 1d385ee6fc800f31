using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One player on the court. Its action machine plays one state a frame; the main state (Control for
/// the user, AutoControl otherwise) takes the next queued state, and an action that ends goes to the
/// next queued state or back to the main state.
/// </summary>
public class PlayerController : MonoBehaviour {

	public enum ActionStateID
	{
		Control,
		AutoControl,
		Jumper,
		Inbound,
		Pass,
		Shoot,
		Dunk,
		Layup,
		Block,
		Steal,
		Knockback
	}

	public int id;
	public int playerID;
	public int courtBasketID;
	public int height;
	public bool isLefty;
	public float jumpshotLeap = 1;
	public bool isGrounded;
	public float knockback;
	public float threePointDistance = 6.75f;
	public float dunkDistance = 2.5f;
	public static float courtBoundsZ = 7.5f;
	[HideInInspector]
	public Vector3 moveDirection;

	public GameObject PlayerAvatarGO;
	public Transform thisTransform;
	public Transform rightHandTransform;
	public Transform leftHandTransform;
	public PlayerIndicator playerIndicator;
	public BasketController basketController;
	public BallController ball;
	public BSGameManager gameManager;
	public PlayerController teammatePlayer;
	public PlayerController originalMatchup;
	public PlayerController matchupPlayer;
	public ActionStateID mainActionStateID;
	public System.Action<PlayerController> onReadyTriggered;

	public PlayerRatingAnalyzer rating;
	public PlayerTendencyAnalyzer tendency;
	public PlayerSituationAnalyzer situation;
	public PlayerStatsTracker statsTracker;
	public PlayerAnimatorController animatorController;
	public FSMSystem fsmAction;

	private List<ActionStateID> actionQueue = new List<ActionStateID>();
	private float boostTime;
	private float boostSpeed;

	public Vector3 position { get { return thisTransform.position; } }

	public Vector3 floorPosition { get { return thisTransform.position.FloorPosition(); } }

	void Awake()
	{
		thisTransform = transform;
		animatorController = GetComponent<PlayerAnimatorController>();
		rating = new PlayerRatingAnalyzer(this);
		tendency = new PlayerTendencyAnalyzer(this);
		situation = new PlayerSituationAnalyzer(this);
		statsTracker = new PlayerStatsTracker(this);
		fsmAction = new FSMSystem();
		fsmAction.AddState(new ControlActionState((int)ActionStateID.Control) { player = this });
		fsmAction.AddState(new AutoControlActionState((int)ActionStateID.AutoControl) { player = this });
		fsmAction.AddState(new JumperActionState((int)ActionStateID.Jumper) { player = this });
		fsmAction.AddState(new InboundActionState((int)ActionStateID.Inbound) { player = this });
		fsmAction.AddState(new PassActionState((int)ActionStateID.Pass) { player = this });
		fsmAction.AddState(new ShootActionState((int)ActionStateID.Shoot) { player = this });
		fsmAction.AddState(new DunkActionState((int)ActionStateID.Dunk) { player = this });
		fsmAction.AddState(new LayupActionState((int)ActionStateID.Layup) { player = this });
		fsmAction.AddState(new BlockActionState((int)ActionStateID.Block) { player = this });
		fsmAction.AddState(new StealActionState((int)ActionStateID.Steal) { player = this });
		fsmAction.AddState(new KnockbackActionState((int)ActionStateID.Knockback) { player = this });
	}

	/// <summary>
	/// Called once the game manager has set the teams: guards the original matchup and starts in
	/// the main state.
	/// </summary>
	public void Initialize()
	{
		matchupPlayer = originalMatchup;
		ChangeActionState(mainActionStateID);
	}

	void Update()
	{
		if (actionQueue.Count > 0 && fsmAction.CurrentStateID == (int)mainActionStateID)
			EndAction();
		animatorController.hasBall = animatorController.isBallHandle = ball.ownerPlayer == this;
		fsmAction.CurrentState.Act(Time.deltaTime);
	}

	/// <summary>
	/// The user's player is driven by the stick and buttons and shows the user indicator; changeState
	/// enters the new main state at once.
	/// </summary>
	public void SetupControl(bool isControlled, bool showIndicator, bool changeState)
	{
		mainActionStateID = isControlled ? ActionStateID.Control : ActionStateID.AutoControl;
		if (showIndicator)
			playerIndicator.ShowUserIndicator(isControlled);
		if (changeState)
			ChangeActionState(mainActionStateID);
	}

	/// <summary>
	/// Hands the user's control to the teammate, who takes it when his current action ends.
	/// </summary>
	public void SwitchControl()
	{
		SetupControl(false, true, true);
		teammatePlayer.SetupControl(true, true, teammatePlayer.fsmAction.CurrentStateID == (int)ActionStateID.AutoControl);
	}

	public void ChangeActionState(ActionStateID stateID)
	{
		fsmAction.PerformTransition((int)stateID);
	}

	public void QueueActionState(ActionStateID stateID)
	{
		actionQueue.Add(stateID);
	}

	public void ClearActionQueue()
	{
		actionQueue.Clear();
	}

	public void EndAction()
	{
		ActionStateID next = mainActionStateID;
		if (actionQueue.Count > 0) {
			next = actionQueue[0];
			actionQueue.RemoveAt(0);
		}
		ChangeActionState(next);
	}

	public bool HasBall()
	{
		return ball.ownerPlayer == this && ball.currentStatusID == BallController.StatusID.Handled;
	}

	/// <summary>
	/// Moves along the floor (direction length up to 1) at the rating's speed, kept on the court. An
	/// opponent within reach is pushed through only as far as the push strength allows.
	/// </summary>
	public void Move(Vector3 direction)
	{
		direction = Vector3.ClampMagnitude(direction.FloorPosition(), 1);
		moveDirection = direction;
		float speed = rating.GetMoveSpeed();
		if (boostTime > 0) {
			boostTime -= Time.deltaTime;
			speed += boostSpeed;
		}
		Vector3 step = direction * speed * Time.deltaTime;
		PlayerController opponent = situation.closeOpponent;
		Vector3 toOpponent = opponent.floorPosition - floorPosition;
		if (toOpponent.magnitude < 0.8f && Vector3.Dot(step, toOpponent) > 0)
			step *= rating.GetPushStrength(opponent);
		thisTransform.position = OnCourt(position + step);
		if (direction != Vector3.zero)
			thisTransform.rotation = Quaternion.LookRotation(direction);
		animatorController.isRunning = direction != Vector3.zero;
		animatorController.forwardSpeed = direction.magnitude;
	}

	/// <summary>
	/// Walks toward a floor spot (kept on the court); true once there.
	/// </summary>
	public bool MoveTo(Vector3 target)
	{
		Vector3 offset = (OnCourt(target) - position).FloorPosition();
		float stepLength = rating.GetMoveSpeed() * Time.deltaTime;
		if (offset.magnitude <= 0.1f) {
			Move(Vector3.zero);
			return true;
		}
		Move(offset / offset.magnitude * Mathf.Min(1, offset.magnitude / stepLength));
		return false;
	}

	/// <summary>
	/// The point kept within the court's bounds.
	/// </summary>
	public static Vector3 OnCourt(Vector3 point)
	{
		point.x = Mathf.Clamp(point.x, -BSGameplaySettings.COURT_BOUNDS_X, BSGameplaySettings.COURT_BOUNDS_X);
		point.z = Mathf.Clamp(point.z, -courtBoundsZ, courtBoundsZ);
		return point;
	}

	public void Face(Vector3 target)
	{
		thisTransform.rotation = position.LookRotationY(target);
	}

	public void Land()
	{
		Vector3 p = position;
		p.y = 0;
		thisTransform.position = p;
		isGrounded = animatorController.isGrounded = true;
	}

	/// <summary>
	/// A loose ball within reach is taken.
	/// </summary>
	public void TakeLooseBall()
	{
		if (ball.currentStatusID == BallController.StatusID.LooseBall && ball.position.y < 2.8f && floorPosition.FloorDistance(ball.position) < 0.8f)
			ball.Take(this);
	}

	/// <summary>
	/// Near the basket a dunk when the drive is clear enough, else a layup; farther out a jump shot.
	/// </summary>
	public void Attack()
	{
		if (situation.floorDistanceFromBasket.GetValue() < dunkDistance)
			ChangeActionState(rating.DriveAccuracy() > Random.value ? ActionStateID.Dunk : ActionStateID.Layup);
		else
			ChangeActionState(ActionStateID.Shoot);
	}

	/// <summary>
	/// A crossover adds the rating's speed boost, spread over half a second.
	/// </summary>
	public void Crossover()
	{
		animatorController.Crossover();
		boostTime = 0.5f;
		boostSpeed = rating.GetSpeedBoost(boostTime) / boostTime;
	}

	/// <summary>
	/// Made when the shoot handicap roll beats the shot's difficulty, which grows with the distance
	/// and the nearest defender's contest and shrinks with the shoot rating.
	/// </summary>
	public bool IsShotMade(float distance, bool isLayup)
	{
		PlayerController defender = situation.closeOpponent;
		float defenderDistance = GetFloorDistanceFromOpponent(defender);
		float contest = 0;
		if (defenderDistance < 2f)
			contest = (2f - defenderDistance) * 0.125f * (isLayup ? defender.tendency.GetContestLayupHandicap() : defender.tendency.GetContestShotHandicap());
		return tendency.GetShootHandicap() > (1.2f - rating.shoot.GetValue()) * (0.2f + distance * distance / 60f) + contest;
	}

	public int GetTeamMomentumLevel()
	{
		return BSGameManager.momentumSide * courtBasketID;
	}

	public int GetPointDifferential()
	{
		return gameManager.GetPointDifferential(courtBasketID);
	}

	public float GetFloorDistanceFromOpponent(PlayerController opponent)
	{
		return floorPosition.FloorDistance(opponent.position);
	}

	public float GetDistanceFromBall()
	{
		return situation.distanceFromBall.GetValue();
	}

	public float GetDistanceFromBallOwner()
	{
		return ball.ownerPlayer == null ? float.MaxValue : floorPosition.FloorDistance(ball.ownerPlayer.position);
	}

	/// <summary>
	/// The angle in degrees at this player between a and b.
	/// </summary>
	public float AngleBetweenPositions(Vector3 a, Vector3 b)
	{
		return floorPosition.AngleBetweenPositions(a, b) * 180f;
	}

	public Vector3 GetBasketPosition()
	{
		return basketController.fixedBasketPosition;
	}

	public void UpdateFaceMode(FaceSwapper.FaceMode mode)
	{
		PlayerAvatarGO.GetComponent<FaceSwapper>().ChangeFaceMode(mode);
	}
}
