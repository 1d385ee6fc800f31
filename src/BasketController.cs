using UnityEngine;

/// <summary>
/// A ring: its fixed position on the court, the lightning shown at full momentum and the debris of
/// an electrified dunk.
/// </summary>
public class BasketController : MonoBehaviour {

	public Vector3 fixedBasketPosition;
	public GameObject lightning;
	public GameObject debris;

	void Awake()
	{
		fixedBasketPosition = transform.position;
	}

	public void EnableLightning(bool enable)
	{
		lightning.SetActive(enable);
	}

	/// <summary>
	/// Restarts the debris effect.
	/// </summary>
	public void PlayDebris()
	{
		debris.SetActive(false);
		debris.SetActive(true);
	}
}
