using UnityEngine;

/// <summary>
/// The ball: in its owner's hand while held, otherwise flying from originalPosition to
/// targetPosition over duration with an arc lob high, then bouncing with nextLob, each bounce half
/// the last. teamID is the side in possession (1 attacks the right ring, -1 the left).
/// </summary>
public class BallController : MonoBehaviour {

	public enum StatusID
	{
		Handled,
		Inbound,
		LooseBall,
		Shooting,
		Shot,
		Layup,
		Dunking,
		Pass,
		JumpBall
	}

	public event System.Action<PlayerController> OnReadyForInbound;
	public event System.Action<PlayerController> OnRebound;
	public event System.Action<PlayerController> OnSteal;
	public event System.Action<PlayerController> OnBlock;
	public event System.Action<PlayerController> OnDunking;
	public event System.Action<PlayerController> OnDunkSuccess;
	public event System.Action<PlayerController> OnAttemptTwo;
	public event System.Action<PlayerController> OnAttemptThree;
	public event System.Action<PlayerController> OnScoreTwo;
	public event System.Action<PlayerController> OnScoreThree;
	public event System.Action<PlayerController> OnAssist;
	public event System.Action<PlayerController> OnTurnover;
	public event System.Action<PlayerController> OnJumpballTip;
	public event System.Action<PlayerController> OnShotMissed;

	public int teamID = 1;
	public float ballRadius = 0.12f;
	public float inboundDelay = 1f;
	public StatusID currentStatusID;
	public PlayerController ownerPlayer;
	public Vector3 originalPosition;
	public Vector3 targetPosition;
	public float elapsed;
	public float duration;
	public float lob;
	public float nextLob;
	public Transform thisTransform;

	private PlayerController shooter;
	private PlayerController passer;
	private PlayerController receiver;
	private PlayerController assister;
	private bool isShotFlying;
	private bool isMade;
	private bool isRebound;
	private int points;
	private float inboundTimer;

	public Vector3 position { get { return thisTransform.position; } }

	/// <summary>
	/// A shot on its way to the ring, or a shot, layup or dunk still in the hands in the air.
	/// </summary>
	public bool isBlockable {
		get {
			return isShotFlying || (ownerPlayer != null && (currentStatusID == StatusID.Shooting || currentStatusID == StatusID.Layup || currentStatusID == StatusID.Dunking));
		}
	}

	void Awake()
	{
		thisTransform = transform;
	}

	void Update()
	{
		if (inboundTimer > 0) {
			inboundTimer -= Time.deltaTime;
			if (inboundTimer <= 0)
				Fire(OnReadyForInbound, shooter);
		}
		if (ownerPlayer != null || elapsed >= duration)
			return;
		if (currentStatusID == StatusID.Pass)
			targetPosition = HandPosition(receiver);
		elapsed += Time.deltaTime;
		float t = Mathf.Min(elapsed / duration, 1);
		thisTransform.position = Vector3.Lerp(originalPosition, targetPosition, t) + Vector3.up * lob * 4 * t * (1 - t);
		if (t >= 1)
			Arrive();
	}

	void LateUpdate()
	{
		if (ownerPlayer != null)
			thisTransform.position = HandPosition(ownerPlayer);
	}

	Vector3 HandPosition(PlayerController player)
	{
		Transform hand = player.isLefty ? player.leftHandTransform : player.rightHandTransform;
		return hand != null ? hand.position : player.position + Vector3.up;
	}

	void Fire(System.Action<PlayerController> hook, PlayerController player)
	{
		if (hook != null)
			hook(player);
	}

	void Fly(Vector3 to, float time, float arc, float bounce)
	{
		originalPosition = thisTransform.position;
		targetPosition = to;
		elapsed = 0;
		duration = time;
		lob = arc;
		nextLob = bounce;
	}

	void Arrive()
	{
		if (isShotFlying) {
			ReachRing();
		} else if (currentStatusID == StatusID.Pass) {
			if (receiver.courtBasketID != passer.courtBasketID) {
				passer.statsTracker.passFailed++;
				Steal(receiver, passer);
			} else {
				passer.statsTracker.passSuccess++;
				Hold(receiver, StatusID.Handled);
				assister = passer;
			}
		} else if (nextLob > 0.1f) {
			Vector3 drift = (targetPosition - originalPosition).FloorPosition() * 0.5f;
			Fly(PlayerController.OnCourt(targetPosition + drift), nextLob * 0.5f, nextLob, nextLob * 0.5f);
		}
	}

	/// <summary>
	/// A made shot drops through the net and the other side inbounds a moment later; a miss comes
	/// off the ring toward the court as a loose ball for the rebound.
	/// </summary>
	void ReachRing()
	{
		isShotFlying = false;
		Vector3 ring = thisTransform.position;
		if (isMade) {
			teamID = -teamID;
			Fire(points == 3 ? OnScoreThree : OnScoreTwo, shooter);
			Scored();
		} else {
			currentStatusID = StatusID.LooseBall;
			isRebound = true;
			Fire(OnShotMissed, shooter);
			Vector3 away = Quaternion.AngleAxis(Random.Range(-60, 61), Vector3.up) * -ring.FloorPosition().normalized;
			Fly(ring.FloorPosition() + away * (1.5f + Random.value * 2.5f) + Vector3.up * ballRadius, 0.9f, 1.5f, 0.75f);
		}
	}

	void Scored()
	{
		if (assister != null)
			Fire(OnAssist, assister);
		assister = null;
		Fly(thisTransform.position.FloorPosition() + Vector3.up * ballRadius, 0.5f, 0, 0.5f);
		inboundTimer = inboundDelay;
	}

	void Hold(PlayerController player, StatusID status)
	{
		ownerPlayer = player;
		currentStatusID = status;
		teamID = player.courtBasketID;
		assister = null;
		isRebound = false;
		isShotFlying = false;
		elapsed = duration;
	}

	void Steal(PlayerController stealer, PlayerController loser)
	{
		Hold(stealer, StatusID.Handled);
		Fire(OnSteal, stealer);
		Fire(OnTurnover, loser);
	}

	/// <summary>
	/// A loose ball taken by reaching it; after a miss or a block that is a rebound. The other side
	/// taking it gets a fresh shot clock.
	/// </summary>
	public void Take(PlayerController player)
	{
		bool rebound = isRebound;
		if (player.courtBasketID != teamID)
			player.gameManager.TimeOn();
		Hold(player, StatusID.Handled);
		if (rebound) {
			player.animatorController.ReboundJump();
			player.animatorController.ReboundFall();
			player.Land();
			Fire(OnRebound, player);
		}
	}

	public void Stolen(PlayerController stealer)
	{
		Steal(stealer, ownerPlayer);
	}

	/// <summary>
	/// Thrown from the passer's hand toward the receiver's hands; an interceptor catches it instead.
	/// </summary>
	public void Pass(PlayerController from, PlayerController to, PlayerController interceptor)
	{
		passer = from;
		receiver = interceptor != null ? interceptor : to;
		ownerPlayer = null;
		currentStatusID = StatusID.Pass;
		thisTransform.position = HandPosition(from);
		Fly(HandPosition(receiver), 0.2f + from.floorPosition.FloorDistance(receiver.position) / 15f, 0.3f, 0);
	}

	/// <summary>
	/// Released toward the shooter's ring; made or missed is decided by the shooter.
	/// </summary>
	public void Shoot(PlayerController player, bool made, int shotPoints)
	{
		shooter = player;
		isMade = made;
		points = shotPoints;
		ownerPlayer = null;
		isShotFlying = true;
		currentStatusID = StatusID.Shot;
		Fire(shotPoints == 3 ? OnAttemptThree : OnAttemptTwo, player);
		float distance = player.floorPosition.FloorDistance(player.GetBasketPosition());
		Fly(player.GetBasketPosition(), 0.5f + distance * 0.06f, 1f + distance * 0.15f, 0);
	}

	public void Dunk(PlayerController player)
	{
		currentStatusID = StatusID.Dunking;
		Fire(OnDunking, player);
	}

	public void DunkScored(PlayerController player)
	{
		shooter = player;
		ownerPlayer = null;
		currentStatusID = StatusID.Shot;
		teamID = -teamID;
		thisTransform.position = player.GetBasketPosition();
		Fire(OnDunkSuccess, player);
		Scored();
	}

	/// <summary>
	/// Knocked loose away from the ring.
	/// </summary>
	public void Blocked(PlayerController blocker)
	{
		PlayerController loser = ownerPlayer != null ? ownerPlayer : shooter;
		ownerPlayer = null;
		isShotFlying = false;
		isRebound = true;
		currentStatusID = StatusID.LooseBall;
		loser.animatorController.hasBall = false;
		Fire(OnBlock, blocker);
		Vector3 away = (loser.floorPosition - loser.GetBasketPosition().FloorPosition()).normalized;
		Fly(thisTransform.position.FloorPosition() + away * 3 + Vector3.up * ballRadius, 0.8f, 1f, 0.5f);
	}

	public void PrepJumpBall()
	{
		ownerPlayer = null;
		currentStatusID = StatusID.JumpBall;
		ChangePosition(new Vector3(0, 1.5f, 0));
	}

	/// <summary>
	/// Tossed up between the centres, who tip it at the top.
	/// </summary>
	public void Jumpball()
	{
		Fly(new Vector3(0, 3.5f, 0), 0.6f, 0, 0);
	}

	public void Tip(PlayerController tipper)
	{
		teamID = tipper.courtBasketID;
		currentStatusID = StatusID.LooseBall;
		isRebound = false;
		Fire(OnJumpballTip, tipper);
		Fly(tipper.teammatePlayer.floorPosition + Vector3.up * ballRadius, 0.8f, 1f, 0.5f);
	}

	public void ChangePosition(Vector3 newPosition)
	{
		thisTransform.position = originalPosition = targetPosition = newPosition;
		elapsed = duration = 0;
	}
}
