using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene code of LoadingScene: the SceneLoader with its progress text, and a tap target over the
/// screen for "TAP TO START".
/// </summary>
public static class LoadingSceneScene
{
	public static void Build()
	{
		SceneLoader loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
		GameObject progress = new GameObject("Progress");
		progress.transform.SetParent(loader.transform, false);
		loader.text = progress.AddComponent<Text>();
		GameObject tap = new GameObject("TapToStart");
		tap.transform.SetParent(loader.transform, false);
		tap.AddComponent<Button>().onClick.AddListener(loader.Tap);
	}
}
