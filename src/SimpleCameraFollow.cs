/*
 * Camera that follows play along the court. Each frame it picks a target from the ball state and
 * maps the target's x into a band clamped to ±limitX. It scales y and z around the starting
 * position and eases both position and rotation toward the result.
 */
using UnityEngine;

public class SimpleCameraFollow : MonoBehaviour 
{
	private Transform thisTransform;
	public Transform targetTransform;
	private Vector3 offset;

	private Quaternion defaultRotation;

	private float limitX;

	private BallController ball;
	/// <summary>
	/// The start position becomes the offset for y and z, and targetTransform must carry a
	/// BallController.
	/// </summary>
	void Awake ()
	{
		thisTransform = transform;
		offset = thisTransform.position;
		defaultRotation = thisTransform.rotation;

		ball = targetTransform.GetComponent<BallController>();
		limitX = 7;
	}

	void Update()
	{
		Vector3 targetPos = targetTransform.position;

		// A handled or dunking ball is followed through its owner. Height is flattened except
		// during a dunk, so the camera can follow the player up.
		if(ball.currentStatusID == BallController.StatusID.Handled || ball.currentStatusID == BallController.StatusID.Dunking)
		{
			if(ball.ownerPlayer != null)
			{
				targetPos = ball.ownerPlayer.thisTransform.position;

				if(ball.currentStatusID != BallController.StatusID.Dunking)
					targetPos.y =0;
			}
			else
			{
				targetPos = ball.thisTransform.position;
				targetPos.y =0;
			}
		}
		else
		{
			targetPos = ball.thisTransform.position;
			targetPos.y =0;
		}


		Vector3 newPosition = thisTransform.position;
		Vector3 defaultNewPosition = newPosition;

		// Height is halved and depth quartered, so the camera rises and moves in depth less than
		// the target does.
		float x = targetPos.x*1;
		float y = targetPos.y*0.5f;
		float z = targetPos.z*0.25f;

		if(ball.currentStatusID == BallController.StatusID.LooseBall)
		{
			x = targetPos.x;
		}
		else
		{
			// With B as COURT_BOUNDS_X, team 1 maps x=-B to -7, x=0 to 1.75 and x=B to 10.5, which
			// the clamp cuts to 7. Team -1 mirrors this, and teamID 0 leaves x unchanged.
			if(ball.teamID  >=1)
			{
				x = (-BSGameplaySettings.COURT_BOUNDS_X - x) / (-BSGameplaySettings.COURT_BOUNDS_X) * (limitX*1.25f) - limitX;
			}
			
			if(ball.teamID <= -1)
			{
				x = (BSGameplaySettings.COURT_BOUNDS_X - x) / (BSGameplaySettings.COURT_BOUNDS_X) * (-limitX*1.25f) + limitX;
			}
		}

		x = x>limitX?limitX:x;
		x = x<-limitX?-limitX:x;

		newPosition.x = x;
		newPosition.y = y+offset.y;
		
		newPosition.z = z+offset.z;


		// Moves a deltaTime*5 share of the gap each frame, about 8% at 60 fps.
		newPosition = Vector3.Lerp(defaultNewPosition,newPosition,Time.deltaTime*5f);

		if(ball.currentStatusID == BallController.StatusID.Dunking)
		{		
			// During a dunk the camera turns toward the target; otherwise it drifts back to its
			// starting rotation at a tenth of the positional easing rate.
			Quaternion desireRot = Quaternion.LookRotation(targetPos - thisTransform.position);
			
			thisTransform.rotation = Quaternion.Lerp( thisTransform.rotation,desireRot ,Time.deltaTime);
			
		}else{
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,defaultRotation,Time.deltaTime*0.5f);
		}


		thisTransform.position = newPosition;		
	}


}
