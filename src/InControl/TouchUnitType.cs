/*
 * Declares the unit choices for touch control measurements: percent or pixels.
 */
namespace InControl
{
	public enum TouchUnitType
	{
		Percent,
		Pixels
	}
}
