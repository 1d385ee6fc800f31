using UnityEngine;
using static SceneParts;

/// <summary>
/// Scene code of LoadingScene: the SceneLoader with its progress text, and a tap target over the
/// screen for "TAP TO START".
/// </summary>
public static class LoadingSceneScene
{
	public static void Build()
	{
		SceneLoader loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
		loader.text = Label("Progress", loader.transform);
		Click("TapToStart", loader.transform, loader.Tap);
	}
}
