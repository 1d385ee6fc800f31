using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The look of the match in Test_101: avatar and indicator prefabs, crowd, camera follow, selfie,
/// court ads and the court floor.
/// </summary>
public static class MatchLookScene
{
	public static void Build (BSGameManager gm)
	{
		gm.BasketballPrefab = Engine.Prefab(Avatar("Avatar"));
		gm.PlayerIndicatorPrefab = Engine.Prefab(Indicator());

		CrowdControl crowd = new GameObject("Crowd").AddComponent<CrowdControl>();
		crowd.ball = gm.ball;
		crowd.crowd = new GameObject[3];
		for (int i = 0; i < crowd.crowd.Length; i++) {
			crowd.crowd[i] = Child(crowd.transform, "Fan" + i);
			crowd.crowd[i].AddComponent<Animator>();
		}
		crowd.cameraFlashes = new ParticleSystem[2];
		for (int i = 0; i < crowd.cameraFlashes.Length; i++) {
			crowd.cameraFlashes[i] = Child(crowd.transform, "CameraFlash" + i).AddComponent<ParticleSystem>();
			crowd.cameraFlashes[i].maxParticles = 20;
		}

		Camera.main.gameObject.AddComponent<SimpleCameraFollow>().targetTransform = gm.ball.transform;
		new GameObject("Selfie").AddComponent<Selfie>();

		CourtAdManager ads = new GameObject("CourtAds").AddComponent<CourtAdManager>();
		ads.adsConfig = Resources.Load<AdsConfig>("Ads/AdsConfig");
		ads.courtside = Scrollers(ads.transform, "CourtSide", 2);
		ads.ringSide = Scrollers(ads.transform, "RingSide", 2);
		ads.middleStadium = Scrollers(ads.transform, "MiddleStadium", 1);
		ads.topStadium = Scrollers(ads.transform, "TopStadium", 1);

		GameObject floor = new GameObject("CourtFloor");
		gm.courtFloor = floor.AddComponent<MeshRenderer>();
		gm.courtFloor.material = new Material(Shader.Find("Diffuse"));
		CourtModifier court = floor.AddComponent<CourtModifier>();
		court.size = new Vector2(256, 128);
		court.floorTexture = Resources.Load<Texture2D>(ads.adsConfig.courtMainTex);
		court.blackTexture = new Texture2D(1, 1);
		court.texturesInfo.Add(new TextureCombineTool.TextureInfo(court.blackTexture, Vector2.zero, Vector2.one * 0.5f, false, false));
	}

	/// <summary>
	/// An avatar as the prefab holds it: body, jersey, face and both hands, with its dressing tools.
	/// </summary>
	public static GameObject Avatar (string name)
	{
		GameObject avatar = new GameObject(name);
		FaceSwapper face = avatar.AddComponent<FaceSwapper>();
		face.direction = avatar.AddComponent<PlayerDirection>();
		face.faceTransform = Child(avatar.transform, "Face").transform;
		face.renderer = face.faceTransform.gameObject.AddComponent<SpriteRenderer>();
		GameObjectHolder holder = avatar.AddComponent<GameObjectHolder>();
		holder.bodyRenderer = Child(avatar.transform, "Body").AddComponent<SkinnedMeshRenderer>();
		holder.RightHandBall = Child(avatar.transform, "RightHandBall").transform;
		holder.RightHandBall.localPosition = new Vector3(0.4f, 1f, 0.3f);
		holder.LeftHandBall = Child(avatar.transform, "LeftHandBall").transform;
		holder.LeftHandBall.localPosition = new Vector3(-0.4f, 1f, 0.3f);
		avatar.AddComponent<BodyTypeModifier>().bodyRenderer = holder.bodyRenderer;
		avatar.AddComponent<JerseyModifier>().jerseyRenderer = Child(avatar.transform, "Jersey").AddComponent<SkinnedMeshRenderer>();
		return avatar;
	}

	static GameObject Indicator ()
	{
		PlayerIndicator indicator = new GameObject("PlayerIndicator").AddComponent<PlayerIndicator>();
		indicator.userIndicatorTransform = Child(indicator.transform, "UserIndicator").transform;
		indicator.userIndicatorTransform.gameObject.AddComponent<SpriteRenderer>();
		indicator.releaseIndicatorTransform = Child(indicator.transform, "ReleaseIndicator").transform;
		indicator.releaseIndicatorTransform.gameObject.AddComponent<SpriteRenderer>();
		indicator.shootAccuracyIndicator = Child(indicator.transform, "ShootAccuracy").AddComponent<PolygonGenerator>();
		return indicator.gameObject;
	}

	/// <summary>
	/// Block B is made first so that block A, the one showing the first ad, is in front.
	/// </summary>
	static AdsScroller[] Scrollers (Transform parent, string name, int count)
	{
		AdsScroller[] scrollers = new AdsScroller[count];
		for (int i = 0; i < count; i++) {
			scrollers[i] = Child(parent, name + i).AddComponent<AdsScroller>();
			scrollers[i].blockB = Block(scrollers[i].transform, "BlockB");
			scrollers[i].blockA = Block(scrollers[i].transform, "BlockA");
		}
		return scrollers;
	}

	static AdPosterBlock Block (Transform parent, string name)
	{
		AdPosterBlock block = Child(parent, name).AddComponent<AdPosterBlock>();
		block.ads = new Image[2];
		for (int i = 0; i < block.ads.Length; i++) {
			block.ads[i] = Child(block.transform, "Ad" + i).AddComponent<Image>();
		}
		return block;
	}

	static GameObject Child (Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go;
	}
}
