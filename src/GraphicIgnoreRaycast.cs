using UnityEngine;

/// <summary>
/// While interactable is false, taps on this object and everything below it are ignored.
/// </summary>
public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
	public bool interactable = true;

	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
	{
		return interactable;
	}
}
