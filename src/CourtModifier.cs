/*
 * At Awake, rescales blackTexture to the size dimensions and inserts floorTexture at the front of
 * texturesInfo with offset (0.5, 0.5).
 */
using UnityEngine;

public class CourtModifier : TextureCombineTool {
	public Texture2D floorTexture;
	public Texture2D blackTexture;
	// Use this for initialization
	void Awake () {
		Vector2 offset = Vector2.one * 0.5f;
		TextureScale.Bilinear(blackTexture, size.IntX(), size.IntY());
		texturesInfo.Insert(0, new TextureCombineTool.TextureInfo(floorTexture, new Vector2(0.0f,0.0f), offset, false, false));
	}
}
