using UnityEngine;

/// <summary>
/// Match settings shared by the game. The three user settings start at what a new player gets;
/// QUAVITIAPref.LoadUserSettings replaces them with the saved ones. The court runs along x with a
/// ring near each end.
/// </summary>
public static class BSGameplaySettings {

	// Quarter length is 60 × (2 + index) seconds; 0 to 2.
	public static int game_time_index = 0;
	// 0 lets the stick snap to the touch, 1 keeps it fixed.
	public static int analog_type = 0;
	// 1 easy, 2 normal, 3 hard.
	public static int difficulty_level = 1;

	public static float steal_range = 2f;
	public static float COURT_BOUNDS_X = 14f;
	// Mirrored by the side in possession: the inbounding side takes the ball in its own half.
	public static Vector3 INBOUND_OFF_POSITION_2 = new Vector3(7f, 0f, -7f);
}
