/*
 * Declares the shapes a touch sprite can take: oval or rectangle.
 */
namespace InControl
{
	public enum TouchSpriteShape
	{
		Oval,
		Rectangle
	}
}
