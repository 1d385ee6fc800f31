using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The avatar tools: PlayerLoader's rotating row of every visible player, and one avatar with
/// AvatarCustomizer for the editor calls, dressed at first with the first player's heads.
/// </summary>
public static class AvatarPreviewScene
{
	public static void Build ()
	{
		PlayerLoader loader = new GameObject("PlayerLoader").AddComponent<PlayerLoader>();
		loader.avatarPrefab = Engine.Prefab(MatchLookScene.Avatar("Avatar"));

		GameObject avatar = MatchLookScene.Avatar("CustomAvatar");
		avatar.transform.position = new Vector3(0, 0, -3);
		AvatarCustomizer customizer = avatar.AddComponent<AvatarCustomizer>();
		customizer.bodyRenderer = (SkinnedMeshRenderer)avatar.GetComponent<GameObjectHolder>().bodyRenderer;
		customizer.jerseyMeshRenderer = (SkinnedMeshRenderer)avatar.GetComponent<JerseyModifier>().jerseyRenderer;
		customizer.face = avatar.GetComponent<FaceSwapper>();

		List<string> bodyLocations = new List<string>();
		List<Material> bodyMaterials = new List<Material>();
		PlayerConfig players = Resources.Load<PlayerConfig>("Players/Players");
		foreach (BasketPlayer player in players.basketplayers) {
			if (bodyLocations.Contains(player.bodyMaterialLocation)) continue;
			bodyLocations.Add(player.bodyMaterialLocation);
			bodyMaterials.Add(player.bodyMaterial2);
		}
		customizer.bodyMaterials = bodyMaterials.ToArray();
		BasketPlayer first = players.basketplayers[0];
		customizer.face.InitializeHeads(first.backHead, first.sideHead, first.frontHead, first.exp1Head, first.exp2Head);
	}
}
