/*
 * Scenes are switched through an intermediate LoadingScene. The static LoadScene records scene
 * names and loads that scene, and the SceneLoader in it starts an async load of nextSceneName in
 * Start. Update then shows progress in a Text. When an end-game Chartboost ad is due, activation
 * is held back outside the editor until Tap is called while tapToStart is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.ootii.Messages;
using ChartboostSDK;


public class SceneLoader : MonoBehaviour {
	
	public static string previousScene;
	public static string currentScene;

	public static string nextSceneName = "Test_101";

	static public void LoadScene(string _nextSceneName)
	{



		currentScene = Application.loadedLevelName;
		// previousScene gets the scene last requested, not the loaded one: asking for Test_101 and
		// then ScreenTest leaves previousScene as Test_101.
		previousScene = nextSceneName;
		nextSceneName = _nextSceneName;

		Application.LoadLevel ("LoadingScene");
	}

	static public void RegisterFirstScene(string scene)
	{
		previousScene = scene;
	}

	public static bool showAd = false;
	
	public Text text;

	private AsyncOperation asyncScene;

	public static bool tapToStart;


	public void OnEnable()
	{
	}

	public void OnDisable()
	{
	}

	void didDismissInterstitial(CBLocation obj){
	}

	void didCloseInterstitial(CBLocation obj){
	}
	void didFailToLoadInterstitial(CBLocation arg1)
	{
	}

	void Start()
	{
		asyncScene = Application.LoadLevelAsync (nextSceneName);
		asyncScene.allowSceneActivation = false;
			ChartboostManager chartBoost = GameObject.FindObjectOfType<ChartboostManager>();

			if(showAd)
			{
				// The flag is cleared so that each request shows only one ad.
				showAd = false;
				chartBoost.ShowEndGameAds();

				if(Application.isEditor)
					asyncScene.allowSceneActivation = true;
			}
			else
			{
				asyncScene.allowSceneActivation = true;
			}
	}	

	public IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds(0);
	  
	}

	void Update()
	{
		if(asyncScene != null)
		{
			// With activation held back, Unity's progress stops at 0.9. So 0.5 shows "50%", 0.8 to
			// 0.85 shows "100%", and past 0.85 shows "TAP TO START" while tapping is expected.
			text.text = (int)(asyncScene.progress*100)+"%";
			if(asyncScene.progress > 0.8f && asyncScene.progress < 0.85f)
				text.text = "100%";
			else if(asyncScene.progress >0.85f)
			{
				if(tapToStart)
				{
					text.text = "TAP TO START";
				}
				else
				{
					text.text = "100%";
				}
				
			}
		}
		
	}

	public void Tap()
	{
		// Taps are ignored unless tapToStart is true, and the flag is cleared so that activation
		// is released only once.
		if(!tapToStart)
			return;

		tapToStart = false;
		asyncScene.allowSceneActivation = true;
	}
}
