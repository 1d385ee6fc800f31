using UnityEngine;

/// <summary>
/// Floor-plane helpers for court positions (y is height).
/// </summary>
public static class VectorExtensions {

	public static Vector3 FloorPosition(this Vector3 v)
	{
		v.y = 0;
		return v;
	}

	public static float FloorDistance(this Vector3 a, Vector3 b)
	{
		return Vector3.Distance(a.FloorPosition(), b.FloorPosition());
	}

	/// <summary>
	/// The angle at origin between a and b as a share of a half turn: 0 when both lie the same way,
	/// 1 when origin stands on the straight line between them.
	/// </summary>
	public static float AngleBetweenPositions(this Vector3 origin, Vector3 a, Vector3 b)
	{
		return Vector3.Angle(a - origin, b - origin) / 180f;
	}

	/// <summary>
	/// Rotation about y only that faces from toward to.
	/// </summary>
	public static Quaternion LookRotationY(this Vector3 from, Vector3 to)
	{
		Vector3 direction = (to - from).FloorPosition();
		return direction == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(direction);
	}

	public static int IntX(this Vector2 v)
	{
		return (int)v.x;
	}

	public static int IntY(this Vector2 v)
	{
		return (int)v.y;
	}
}
