/*
 * Fills the game manager's avatar and indicator prefab fields and builds the rest of the match's
 * look around them. The crowd and the camera follow gm.ball, so the ball must be set before Build
 * runs. Avatar is public and is also used by AvatarPreviewScene, and the helpers below build the
 * indicator and the court ad rows.
 */
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

/// <summary>
/// The look of the match in Test_101: avatar and indicator prefabs, crowd, camera follow, selfie,
/// court ads and the court floor.
/// </summary>
public static class MatchLookScene
{
	public static void Build (BSGameManager gm)
	{
		gm.PlayerAvatarPrefab = Engine.Prefab(Avatar("Avatar"));
		gm.PlayerIndicatorPrefab = Engine.Prefab(Indicator());

		CrowdControl crowd = new GameObject("Crowd").AddComponent<CrowdControl>();
		// The crowd is given the same ball that the camera follows.
		crowd.ball = gm.ball;
		// Three fans, each with an Animator, and two camera flash particle systems capped at 20
		// particles each.
		crowd.crowd = new GameObject[3];
		for (int i = 0; i < crowd.crowd.Length; i++) {
			crowd.crowd[i] = Make("Fan" + i, crowd.transform);
			crowd.crowd[i].AddComponent<Animator>();
		}
		crowd.cameraFlashes = new ParticleSystem[2];
		for (int i = 0; i < crowd.cameraFlashes.Length; i++) {
			crowd.cameraFlashes[i] = Make("CameraFlash" + i, crowd.transform).AddComponent<ParticleSystem>();
			crowd.cameraFlashes[i].maxParticles = 20;
		}

		// Camera.main must exist in the scene, or this line throws.
		Camera.main.gameObject.AddComponent<SimpleCameraFollow>().targetTransform = gm.ball.transform;
		new GameObject("Selfie").AddComponent<Selfie>();

		CourtAdManager ads = new GameObject("CourtAds").AddComponent<CourtAdManager>();
		ads.adsConfig = Resources.Load<AdsConfig>("Ads/AdsConfig");
		// The ad rows have two court-side, two ring-side, one middle and one top scroller. Each
		// scroller has two blocks of two Images, so 6 scrollers hold 24 ad images.
		ads.courtside = Scrollers(ads.transform, "CourtSide", 2);
		ads.ringSide = Scrollers(ads.transform, "RingSide", 2);
		ads.middleStadium = Scrollers(ads.transform, "MiddleStadium", 1);
		ads.topStadium = Scrollers(ads.transform, "TopStadium", 1);

		GameObject floor = new GameObject("CourtFloor");
		gm.courtFloor = floor.AddComponent<MeshRenderer>();
		gm.courtFloor.material = new Material(Shader.Find("Diffuse"));
		CourtModifier court = floor.AddComponent<CourtModifier>();
		court.size = new Vector2(256, 128);
		// The floor texture path comes from the ads config loaded above, so that config must be
		// present in Resources.
		court.floorTexture = Resources.Load<Texture2D>(ads.adsConfig.courtMainTex);
		court.blackTexture = new Texture2D(1, 1);
		// The 1×1 black texture is the only texture info added to the court here.
		court.texturesInfo.Add(new TextureCombineTool.TextureInfo(court.blackTexture, Vector2.zero, Vector2.one * 0.5f, false, false));
	}

	/// <summary>
	/// An avatar as the prefab holds it: body, jersey, face and both hands, with its dressing tools.
	/// </summary>
	public static GameObject Avatar (string name)
	{
		// The dressing components sit on the root, and the Face, Body, hand and Jersey parts are
		// its children.
		GameObject avatar = new GameObject(name);
		FaceSwapper face = avatar.AddComponent<FaceSwapper>();
		// FaceSwapper reads the heading from a PlayerDirection on the same object.
		face.direction = avatar.AddComponent<PlayerDirection>();
		face.faceTransform = Make("Face", avatar.transform).transform;
		face.renderer = face.faceTransform.gameObject.AddComponent<SpriteRenderer>();
		GameObjectHolder holder = avatar.AddComponent<GameObjectHolder>();
		holder.bodyRenderer = Make("Body", avatar.transform).AddComponent<SkinnedMeshRenderer>();
		holder.RightHandBall = Make("RightHandBall", avatar.transform).transform;
		// The two ball anchors are mirrored across x, at 1 unit high and 0.3 forward.
		holder.RightHandBall.localPosition = new Vector3(0.4f, 1f, 0.3f);
		holder.LeftHandBall = Make("LeftHandBall", avatar.transform).transform;
		holder.LeftHandBall.localPosition = new Vector3(-0.4f, 1f, 0.3f);
		// BodyTypeModifier shares the holder's body renderer. Both renderers are made as
		// SkinnedMeshRenderer, so the casts in AvatarPreviewScene hold.
		avatar.AddComponent<BodyTypeModifier>().bodyRenderer = holder.bodyRenderer;
		// JerseyModifier.UpdateTexture puts the printed jersey material on this renderer.
		avatar.AddComponent<JerseyModifier>().jerseyRenderer = Make("Jersey", avatar.transform).AddComponent<SkinnedMeshRenderer>();
		return avatar;
	}

	static GameObject Indicator ()
	{
		// The user and release markers are sprites loaded from Resources/indicators, and the
		// accuracy shape is a PolygonGenerator.
		PlayerIndicator indicator = new GameObject("PlayerIndicator").AddComponent<PlayerIndicator>();
		indicator.userIndicatorTransform = Make("UserIndicator", indicator.transform).transform;
		indicator.userIndicatorTransform.gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("indicators/user");
		indicator.releaseIndicatorTransform = Make("ReleaseIndicator", indicator.transform).transform;
		indicator.releaseIndicatorTransform.gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("indicators/release");
		indicator.shootAccuracyIndicator = Make("ShootAccuracy", indicator.transform).AddComponent<PolygonGenerator>();
		return indicator.gameObject;
	}

	/// <summary>
	/// Block B is made first so that block A, the one showing the first ad, is in front.
	/// </summary>
	static AdsScroller[] Scrollers (Transform parent, string name, int count)
	{
		AdsScroller[] scrollers = new AdsScroller[count];
		for (int i = 0; i < count; i++) {
			// Scrollers are named with their index from 0, for example CourtSide0 and CourtSide1.
			scrollers[i] = Make(name + i, parent).AddComponent<AdsScroller>();
			scrollers[i].blockB = Block(scrollers[i].transform, "BlockB");
			scrollers[i].blockA = Block(scrollers[i].transform, "BlockA");
		}
		return scrollers;
	}

	static AdPosterBlock Block (Transform parent, string name)
	{
		AdPosterBlock block = Make(name, parent).AddComponent<AdPosterBlock>();
		// Each block holds two Images, named Ad0 and Ad1.
		block.ads = new Image[2];
		for (int i = 0; i < block.ads.Length; i++) {
			block.ads[i] = Make("Ad" + i, block.transform).AddComponent<Image>();
		}
		return block;
	}
}
