using UnityEngine;

/// <summary>
/// The avatar's heading as one of eight directions: yaw 0 is North, 90 East, 180 South, 270 West,
/// with the diagonals between them.
/// </summary>
public class PlayerDirection : MonoBehaviour {
	static readonly FacingDirection[] directions = {
		FacingDirection.North, FacingDirection.NorthEast, FacingDirection.East, FacingDirection.SouthEast,
		FacingDirection.South, FacingDirection.SouthWest, FacingDirection.West, FacingDirection.NorthWest
	};

	private Transform thisTransform;

	void Awake() {
		thisTransform = transform;
	}

	public FacingDirection facingDirection {
		get {
			return directions[Mathf.RoundToInt(thisTransform.eulerAngles.y / 45f) & 7];
		}
	}
}
