/*
 * Picks, places and mirrors a character's head sprite based on its facing direction and face mode.
 * InitializeHeads builds five new Head values from templates and loads each sprite from Resources
 * at the template's HeadLocation. UpdateFace then picks the back, side or front sprite, flips the
 * face transform through the x scale and applies the matching offset. Update calls UpdateFace only
 * when the facing direction changes, and ChangeFaceMode forces a refresh. Expression sprites are
 * shown only for side and front views; the three northern directions always show the back sprite.
 */
using UnityEngine;

[ExecuteInEditMode]
/// <summary>
/// Face swapper.
/// </summary>
public class FaceSwapper : MonoBehaviour 
{
	public enum FaceMode
	{
		normal = 0,
		expression1 = 1,
		expression2 = 2
	}

	/// <summary>
	/// Set to normal in Start and changed afterwards only through ChangeFaceMode.
	/// </summary>
	FaceMode faceMode;

	public Head back, side, front, exp1, exp2;

	/// <summary>
	/// The face renderer.
	/// </summary>
	public SpriteRenderer renderer;
	/// <summary>
	/// The face transform.
	/// </summary>
	public Transform faceTransform;
	/// <summary>
	/// The sprite direction.
	/// </summary>
	public PlayerDirection direction;
	/// <summary>
	/// Store the previous direction
	/// </summary>
	private FacingDirection previousDirection;


	Vector3 scaleNormal = new Vector3( 1f, 1f, 1f );
	/// <summary>
	/// A negative x scale mirrors the face horizontally; each reversed case pairs it with the
	/// Head's offsetReversed.
	/// </summary>
	Vector3 scaleReverse = new Vector3( -1f, 1f, 1f );

	public void InitializeHeads( Head backTmp, Head sideTmp, Head frontTmp, Head exp1Tmp, Head exp2Tmp)
	{
		initializeHead (out back, backTmp);
		initializeHead (out side, sideTmp);
		initializeHead (out front, frontTmp);
		initializeHead (out exp1, exp1Tmp);
		initializeHead (out exp2, exp2Tmp);
	}

	/// <summary>
	/// Copies only the location and the two offsets, then loads the sprite. If Resources has no
	/// Sprite at HeadLocation, HeadSprite ends up null and the renderer shows nothing for that
	/// view.
	/// </summary>
	private void initializeHead( out Head head, Head tmp)
	{
		head = new Head ();
		head.HeadLocation = tmp.HeadLocation;
		head.offset = tmp.offset;
		head.offsetReversed = tmp.offsetReversed;
		head.HeadSprite = Resources.Load<Sprite> (tmp.HeadLocation);
	}

	public FaceMode CurrentFaceMode()
	{
		return faceMode;
	}

	void Start()
	{		
		faceMode = FaceMode.normal;
	}

	void Update()
	{
		// previousDirection is updated only after UpdateFace runs, so the South and North branches
		// can still read the direction the character turned from.
		if( previousDirection != direction.facingDirection )
		{
			UpdateFace();
		}
		previousDirection = direction.facingDirection;
	}

	public void ClearRenderer()
	{
		renderer.sprite = null;
	}

	/// <summary>
	/// Refreshes immediately, because Update redraws only on a direction change. The South and
	/// North branches then see previousDirection equal to the current direction and leave the
	/// position as it was.
	/// </summary>
	public void ChangeFaceMode(FaceMode mode){
		faceMode = mode;
		UpdateFace ();
	}

	/// <summary>
	/// Updates the face.
	/// </summary>
	public void UpdateFace()
	{
		// If looking north east
		if( direction.facingDirection == FacingDirection.NorthEast )
		{
			faceTransform.localScale = scaleReverse;
			faceTransform.localPosition = back.offsetReversed;
			renderer.sprite = back.HeadSprite;
		}// if looking north west
		else if( direction.facingDirection == FacingDirection.NorthWest )
		{
			faceTransform.localScale = scaleNormal;
			faceTransform.localPosition = back.offset;
			renderer.sprite = back.HeadSprite;
		}// if looking east
		else if( direction.facingDirection == FacingDirection.East )
		{
			faceTransform.localScale = scaleReverse;
			faceTransform.localPosition = side.offsetReversed;

			// An expression replaces the side sprite but keeps this view's offset and mirroring.
			if(faceMode == FaceMode.expression1)
				{renderer.sprite = exp1.HeadSprite;}
			else if(faceMode == FaceMode.expression2)
				{renderer.sprite = exp2.HeadSprite;}
			else
				{renderer.sprite = side.HeadSprite;}


		}// if looking west
		else if( direction.facingDirection == FacingDirection.West )
		{
			faceTransform.localScale = scaleNormal;
			faceTransform.localPosition = side.offset;

			if(faceMode == FaceMode.expression1)
				{renderer.sprite = exp1.HeadSprite;}
			else if(faceMode == FaceMode.expression2)
				{renderer.sprite = exp2.HeadSprite;}
			else
				{renderer.sprite = side.HeadSprite;}
			
		}// if looking south east
		else if( direction.facingDirection == FacingDirection.SouthEast )
		{
			faceTransform.localScale = scaleReverse;
			faceTransform.localPosition = front.offsetReversed;

			if(faceMode == FaceMode.expression1)
				{renderer.sprite = exp1.HeadSprite;}
			else if(faceMode == FaceMode.expression2)
				{renderer.sprite = exp2.HeadSprite;}
			else
				{renderer.sprite = front.HeadSprite;}
		}// if looking south west
		else if( direction.facingDirection == FacingDirection.SouthWest )
		{
			faceTransform.localScale = scaleNormal;
			faceTransform.localPosition = front.offset;

			if(faceMode == FaceMode.expression1)
				{renderer.sprite = exp1.HeadSprite;}
			else if(faceMode == FaceMode.expression2)
				{renderer.sprite = exp2.HeadSprite;}
			else
				{renderer.sprite = front.HeadSprite;}
		}// if looking south
		else if( direction.facingDirection == FacingDirection.South )
		{
			// South sets no scale of its own, so it keeps the mirroring of the diagonal it came
			// from. For example, SouthEast to South keeps scaleReverse and front.offsetReversed.
			// Arriving from any other direction leaves both scale and position unchanged.
			if( previousDirection == FacingDirection.SouthEast )
			{
				faceTransform.localPosition = front.offsetReversed;
			}else if( previousDirection == FacingDirection.SouthWest )
			{
				faceTransform.localPosition = front.offset;
			}

			if(faceMode == FaceMode.expression1)
				{renderer.sprite = exp1.HeadSprite;}
			else if(faceMode == FaceMode.expression2)
				{renderer.sprite = exp2.HeadSprite;}
			else
				{renderer.sprite = front.HeadSprite;}
		}// if looking north
		else if( direction.facingDirection == FacingDirection.North )
		{
			// Same rule as South, using the back offsets of the neighbouring north diagonals.
			if( previousDirection == FacingDirection.NorthEast )
			{
				faceTransform.localPosition = back.offsetReversed;
			}else if( previousDirection == FacingDirection.NorthWest )
			{
				faceTransform.localPosition = back.offset;
			}
			renderer.sprite = back.HeadSprite;
		}
	}
}
