using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes this transform for a moment with random offsets that die down, then puts it back.
/// </summary>
public class PerlinShake : MonoBehaviour
{
	public float duration = 0.5f;
	public float magnitude = 0.3f;

	private Transform thisTransform;

	void Awake()
	{
		thisTransform = transform;
	}

	public void PlayShake()
	{
		StartCoroutine(Shake());
	}

	/// <summary>
	/// Only the offset added here is taken off again, so movement made by other scripts during
	/// the shake is kept.
	/// </summary>
	IEnumerator Shake()
	{
		Vector3 offset = Vector3.zero;
		for(float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
		{
			thisTransform.localPosition -= offset;
			offset = new Vector3(Random.value - 0.5f, Random.value - 0.5f, 0) * 2 * magnitude * (1 - elapsed / duration);
			thisTransform.localPosition += offset;
			yield return null;
		}
		thisTransform.localPosition -= offset;
	}
}
