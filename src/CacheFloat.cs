/*
 * Caches a float formula's result; GetValue re-evaluates it only when the stored value is older
 * than accuracyDelay seconds.
 */
using UnityEngine;

public class CacheFloat
{
	private float time;
	private float value;
	private System.Func<float> formula;

	public CacheFloat( System.Func<float> _formula )
	{
		time = float.NegativeInfinity;
		value = 0;
		formula = _formula;
	}

	public float GetCacheValue()
	{
		return value;
	}

	public float GetValue( float accuracyDelay = 0 )
	{
		// With the default delay of 0, this recomputes at most once per frame, because Time.time
		// does not change within a frame.
		if( Time.time - accuracyDelay > time )
		{
			value = formula();
			time = Time.time;
		}
		return value;
	}
}
