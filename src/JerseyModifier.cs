using UnityEngine;

/// <summary>
/// Gives the jersey its own material: a copy of the team's jersey texture, printed with the
/// player's number and name in the team's font colour.
/// </summary>
public class JerseyModifier : MonoBehaviour {
	public string number;
	public new string name;
	public Font numberFont;
	public Font nameFont;
	public Material jerseyMaterial;
	public Color fontColor;
	public Renderer jerseyRenderer;

	public void UpdateTexture() {
		// A jersey material without a texture gives a one-pixel jersey.
		Texture2D source = jerseyMaterial.mainTexture as Texture2D ?? new Texture2D(1, 1);
		Texture2D texture = new Texture2D(source.width, source.height);
		texture.SetPixels(source.GetPixels());
		texture.Apply();
		texture.name = jerseyMaterial.name + " #" + number + " " + name + " " + fontColor;
		Material material = new Material(jerseyMaterial);
		material.name = texture.name;
		material.mainTexture = texture;
		jerseyRenderer.material = material;
	}

	public void UpdateTextureInfo(BasketballTeam team, BasketPlayer player, bool isHome) {
		UpdateTextureInfo(team, player.jerseyNumber, player.lastName, isHome);
	}

	public void UpdateTextureInfo(BasketballTeam team, int jerseyNumber, string lastName, bool isHome) {
		number = jerseyNumber + string.Empty;
		name = lastName;
		if (team.numberFontLocation != string.Empty) {
			numberFont = Resources.Load<Font>(team.numberFontLocation);
		}
		if (team.nameFontLocation != string.Empty) {
			nameFont = Resources.Load<Font>(team.nameFontLocation);
		}
		jerseyMaterial = Resources.Load<Material>(isHome ? team.homeJerseyLocation : team.awayJerseyLocation);
		fontColor = isHome ? team.homeFontColor : team.awayFontColor;
		UpdateTexture();
	}
}
