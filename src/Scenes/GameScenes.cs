using UnityEngine;

/// <summary>
/// The scenes the game loads by name, each built by its scene code (what Unity's scene files hold).
/// </summary>
public static class GameScenes
{
	public static void Register ()
	{
		Application.RegisterScene("ScreenTest", ScreenTestScene.Build);
		Application.RegisterScene("LoadingScene", LoadingSceneScene.Build);
		Application.RegisterScene("Test_101", Test101Scene.Build);
		Application.RegisterScene("quarterrecap", QuarterRecapScene.Build);
		Application.RegisterScene("AvatarPreview", AvatarPreviewScene.Build);
	}
}
