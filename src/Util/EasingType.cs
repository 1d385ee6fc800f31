/*
 * Easing curve kinds, from instant step and linear through sine and polynomial powers two to five.
 */
namespace Util
{
	public enum EasingType
	{
		Step,
		Linear,
		Sine,
		Quadratic,
		Cubic,
		Quartic,
		Quintic
	}
}
