/*
 * Keeps a marker object on top of a target and animates two indicator sprites for the
 * user-controlled player. Awake caches the SpriteRenderers found under the two assigned
 * transforms. ShowUserIndicator switches both sprites and the spinning in LateUpdate on or off
 * together. The release indicator is reset to opaque white by ShowReleaseIndicator, faded out by
 * FadeOutReleaseIndicator and resized by UpdateReleaseIndicator.
 */
using UnityEngine;

public class PlayerIndicator : MonoBehaviour {

	public Transform userIndicatorTransform;
	public Transform releaseIndicatorTransform;
	
	private SpriteRenderer userIndicatorSpriteRenderer;
	
	private SpriteRenderer releaseIndicatorSpriteRenderer;
	
	
	public PolygonGenerator shootAccuracyIndicator;
	private float shootAccuracy;
	
	private bool isUserControl;
	
	
	[HideInInspector]
	public Transform targetTransform;
	
	private Transform thisTransform;
	
	private Tween releaseIndicatorTween;
	
	void Awake()
	{
		thisTransform = transform;
		// Both indicator transforms must be assigned in the Inspector before Awake, and each needs
		// a SpriteRenderer on itself or a child.
		userIndicatorSpriteRenderer =userIndicatorTransform.GetComponentInChildren<SpriteRenderer>();
		releaseIndicatorSpriteRenderer =releaseIndicatorTransform.GetComponentInChildren<SpriteRenderer>();
	}
	
	public void ShowUserIndicator(bool willShow)
	{
	
		isUserControl = willShow;
		userIndicatorSpriteRenderer.enabled = willShow;
		releaseIndicatorSpriteRenderer.enabled = willShow;
		
		
		
		ShowHideAccuracyIndicator(willShow);
	}
	
	public void ShowReleaseIndicator()
	{
		if( releaseIndicatorSpriteRenderer != null)
		{
			releaseIndicatorSpriteRenderer.color = Color.white;
		}
		
		// Destroying a running fade stops it from pulling the white just set back toward
		// transparent.
		if( releaseIndicatorTween != null)
		{
			releaseIndicatorTween.destroy();
		}


	}
	
	public void FadeOutReleaseIndicator()
	{
		if( releaseIndicatorSpriteRenderer != null)
		{
			// Fades alpha to 0 over 2 seconds, and keeps the tween so ShowReleaseIndicator can
			// stop it.
			releaseIndicatorTween = Go.to( releaseIndicatorSpriteRenderer,2, new TweenConfig().colorProp("color", new Color( 1, 1, 1, 0), false));
		}
	}
	
	public void UpdateReleaseIndicator(float scale)
	{
		if( releaseIndicatorTransform != null)
		{
			releaseIndicatorTransform.localScale =  Vector3.one * scale;
		}
	}
	
	
	public void ShowHideAccuracyIndicator(bool willShow)
	{
	}
	
	public void UpdateShootAccuracyIndicator(float accuracy)
	{
		
		
		if( shootAccuracy != accuracy)
		{
			shootAccuracy = accuracy;
		}		
		
	}
	

	void LateUpdate()
	{
		if( targetTransform != null)
		{
			// LateUpdate runs after every Update in the frame, so the marker follows the target's
			// position for the current frame.
			thisTransform.position = targetTransform.position.FloorPosition();
		}
		
		if( isUserControl)
		{
		
			if( userIndicatorTransform != null)
			{
				// Spins at 180 degrees per second about -Z, while the release indicator turns 360
				// degrees per second the opposite way.
				userIndicatorTransform.Rotate( Vector3.back * Time.deltaTime * 180);
			}
			
			if( releaseIndicatorTransform != null)
			{
				releaseIndicatorTransform.Rotate( Vector3.forward * Time.deltaTime * 360);

				
				
			}	
			
		
		}
	}
}
