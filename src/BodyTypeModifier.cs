using UnityEngine;

/// <summary>
/// Puts the player's body material and figure on the avatar's body.
/// </summary>
public class BodyTypeModifier : MonoBehaviour {
	public Renderer bodyRenderer;
	public int bodyFigureIndex;

	public void ChangeBodyType(Material bodyMaterial, int bodyFigureIndex = 0) {
		bodyRenderer.material = bodyMaterial;
		this.bodyFigureIndex = bodyFigureIndex;
	}

	/// <summary>
	/// A null material keeps the body's material.
	/// </summary>
	public void ChangeBodyFigure(Material bodyMaterial, int bodyFigureIndex) {
		ChangeBodyType(bodyMaterial ?? bodyRenderer.material, bodyFigureIndex);
	}
}
