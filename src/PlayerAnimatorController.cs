/*
 * Connects gameplay state to an Animator. Every frame, Update pushes the public state fields and
 * speeds into Animator parameters and reads the ballX, ballY and AxisY values back out. The action
 * methods fire triggers, often after choosing a random variation id, and clear isGrounded or
 * hasBall as the action requires. Mirror writes the isMirror parameter only on a real change, and
 * Update eases softMirror toward -1 or 1 to follow it.
 */
using UnityEngine;

public class PlayerAnimatorController : MonoBehaviour {

	[HideInInspector]
	public Animator thisAnimator;
	
	public bool isGrounded;
	public bool hasBall;
	public bool isRunning;
	public bool isBallHandle;
	public bool isCrossover;
	public float forwardSpeed, sideSpeed;
	public float stance;
	public float axisY;

	int dunkId = 0;

	public float ballX, ballY;

	public bool isMirror;

	float lastBounce = 0f;
	public float softMirror = 1f;

	void Awake()
	{
		// The Animator is looked up once, in Awake, from this object or its children; every other
		// member depends on it being found.
		thisAnimator = GetComponentInChildren<Animator>();
	}

	void Update()
	{
		ballX = thisAnimator.GetFloat("ballX");
		ballY = thisAnimator.GetFloat("ballY");
		
		thisAnimator.SetBool("running", isRunning);
		thisAnimator.SetBool("has_ball", hasBall);
		thisAnimator.SetBool("grounded", isGrounded);
		// Ball handling is reported only while the player also has the ball.
		thisAnimator.SetBool("ball_handle", isBallHandle&&hasBall);

		thisAnimator.SetFloat("forwardspeed", forwardSpeed);
		thisAnimator.SetFloat("sidespeed", sideSpeed*2);
		thisAnimator.SetFloat("stance", stance);

		float forwardSpeedAbs = Mathf.Abs(forwardSpeed);
		float sideSpeedAbs = Mathf.Abs(sideSpeed)*2;
		// For example, forwardSpeed 0.5 and sideSpeed -0.25 give (0.5 + 0.5) * 1 * 4 = 4. A
		// negative forwardSpeed makes the whole value negative, and Mathf.Sign(0) returns 1.
		thisAnimator.SetFloat("speed", (forwardSpeedAbs+sideSpeedAbs)*Mathf.Sign(forwardSpeed)*4);



		// softMirror moves 5 units per second, so going from 1 to -1 takes about 0.4 s. Because
		// the check happens before the step, it can end up one frame's step past -1 or 1.
		if (isMirror) {
			if(	softMirror>-1){
				softMirror-=Time.deltaTime*5;
			}
		} else {
			if(	softMirror<1){
				softMirror+=Time.deltaTime*5;
			}
		}

		axisY = thisAnimator.GetFloat("AxisY");
	}

	void OnBounce()
	{
		// Limits the dribble sound to at most one play every 0.5 seconds and skips it when no
		// sound manager instance exists.
		if(	BSSoundManager.instance != null && lastBounce + 0.5f < Time.time )
		{
			lastBounce = Time.time;
			BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_dribble, 0.25f);
		}
	}

	public void PumpFake()
	{
		thisAnimator.SetTrigger("pump_fake");
	}

	public void Mirror(bool willMirror)
	{
		// Returns early when nothing changes, so repeated calls don't rewrite the parameter.
		if (isMirror == willMirror)
			return;

		isMirror = willMirror;
		thisAnimator.SetBool("isMirror", isMirror);
	}

	public void Crossover()
	{

		// The integer Random.Range excludes its upper bound, so ids run from 0 to 3.
		int crossoverId = Random.Range(0, 4);
		thisAnimator.SetFloat("crossover_id", crossoverId);
		thisAnimator.ResetTrigger("crossover");
		thisAnimator.SetTrigger("crossover");
	}

	public void Push()
	{
		thisAnimator.SetTrigger("push");
	}

	public void Knockback()
	{
		isGrounded = false;

		thisAnimator.SetTrigger("knockback");
	}

	public void KnockbackFall()
	{
		isGrounded = false;

		thisAnimator.SetTrigger("knockback_fall");
	}

	public void LaunchLayup(int layupId = 0)
	{	
		Mirror(false);
		isGrounded = false;

		// A layupId of 0 means pick a random one from 1 to 5.
		if (layupId == 0)
			layupId = Random.Range (1, 6);

		thisAnimator.SetInteger("layup_id", layupId);
		thisAnimator.SetTrigger("layup_launch");
	}

	public void Pass()
	{
		Mirror(false);
		isBallHandle = false;
		hasBall = false;
		int passId = Random.Range(1, 6);
		thisAnimator.SetInteger("pass_id", passId);
		thisAnimator.SetTrigger("passing");
	}

	public void Steal()
	{
		// Random.Range(1,3) returns 1 or 2, so the steal is mirrored half of the time.
		Mirror(Random.Range(1,3) == 1);
		thisAnimator.SetTrigger("steal");
	}

	public void ResetShot()
	{
		thisAnimator.ResetTrigger("shot_launch");
		thisAnimator.ResetTrigger("shot_release");
	}

	public void LaunchShot(bool isLefty = false)
	{
		isGrounded = false;

		// Clearing both shot triggers before launching keeps an unused release trigger from an
		// earlier shot from firing at once.
		ResetShot();
		Mirror(isLefty);
		thisAnimator.SetTrigger("shot_launch");
	}

	public void ReleaseShot()
	{
		hasBall = false;
		thisAnimator.SetTrigger("shot_release");
	}

	public void ResetDunk(){
		thisAnimator.ResetTrigger("dunk_slam");
		thisAnimator.ResetTrigger("dunk_hang");
		thisAnimator.ResetTrigger("dunk_launch");
	}


	public void LaunchDunk()
	{	
		Mirror(false);
		isGrounded = false;
		// The id runs from 1 to 13. ResetDunk runs before the launch trigger so that slam or hang
		// triggers left over from an earlier dunk don't carry over.
		dunkId = Random.Range(1, 14);

		ResetDunk ();
		thisAnimator.SetInteger("dunk_id", dunkId);
		thisAnimator.SetTrigger("dunk_launch");
		BSDebugger.Log("dunkId "+dunkId);
	}

	public void SlamDunk()
	{	
		BSDebugger.Log("SLAMMMM");
		int slamId = Random.Range(1, 14);
		thisAnimator.SetInteger("slam_id", slamId);
		thisAnimator.SetTrigger("dunk_slam");
	}

	public void HangDunk()
	{	
		hasBall = false;
		thisAnimator.SetTrigger("dunk_hang");
	}

	public void JumpReach()
	{		
		Mirror(Random.value>0.5f);
		isGrounded = false;
		thisAnimator.ResetTrigger("block");
		thisAnimator.ResetTrigger("jump_reach");
		thisAnimator.SetTrigger("jump_reach");
	}

	public void JumpBlock(){
		Mirror(false);
		thisAnimator.SetTrigger("block");
	}
	
	public void ReboundJump()
	{
		Mirror(false);
		isGrounded = false;
		thisAnimator.ResetTrigger("rebound_fall");
		thisAnimator.ResetTrigger("rebound_jump");
		thisAnimator.SetTrigger("rebound_jump");
	}

	public void ReboundFall()
	{
		thisAnimator.SetTrigger("rebound_fall");
	}

	public void JumpTip()
	{
		isGrounded = false;
		thisAnimator.SetTrigger("jumper_jump");
	}	

	public void Idle()
	{
		thisAnimator.SetTrigger("Idle");
	}
}
