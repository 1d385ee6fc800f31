/// <summary>
/// The eight headings an avatar can show, as FaceSwapper and AvatarCustomizer draw them.
/// </summary>
public enum FacingDirection
{
	North,
	South,
	East,
	West,
	NorthEast,
	NorthWest,
	SouthEast,
	SouthWest
}
