/*
 * Declares a two-level quality setting, Mobile or Standard.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace AmplifyColor
{
	public enum Quality
	{
		Mobile,
		Standard
	}
}
