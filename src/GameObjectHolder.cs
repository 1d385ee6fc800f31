using UnityEngine;

/// <summary>
/// Parts of the avatar that the game manager dresses and the player controller holds the ball with.
/// </summary>
public class GameObjectHolder : MonoBehaviour {
	public Renderer bodyRenderer;
	public Transform RightHandBall;
	public Transform LeftHandBall;
}
