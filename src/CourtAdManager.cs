/*
 * Loads court advertisement sprites and hands them to the scrollers of four placement groups.
 * Start first converts every AdModel of the four placement lists into an AdModel2 with its sprites
 * loaded from Resources, caching them by id. It then builds one array per group from that cache in
 * list order and passes it to every scroller of the group.
 */
using UnityEngine;
using System.Collections.Generic;

public class CourtAdManager : MonoBehaviour {
	public AdsConfig adsConfig;
	public AdsScroller[] courtside;
	public AdsScroller[] ringSide;
	public AdsScroller[] middleStadium;
	public AdsScroller[] topStadium;
	public Dictionary<string, AdModel2> adsDict;
	
	void Start () {
		adsDict = new Dictionary<string, AdModel2>();
		LoadSprite(adsConfig.courtSide);
		LoadSprite(adsConfig.ringSide);
		LoadSprite(adsConfig.middleStadium);
		LoadSprite(adsConfig.TopStadium);
		LoadToScrollers(AdType.CourtSide, courtside, adsConfig.courtSide);
		LoadToScrollers(AdType.RingSide, ringSide, adsConfig.ringSide);
		LoadToScrollers(AdType.MiddleStadium, middleStadium, adsConfig.middleStadium);
		LoadToScrollers(AdType.TopStadium, topStadium, adsConfig.TopStadium);
	}

	private void LoadSprite(List<AdModel> modelList) {
		foreach (AdModel model in modelList) {
			// An id seen before reuses the first cached entry, so a duplicate id in a later list
			// keeps the earlier duration, type and sprites.
			if (adsDict.ContainsKey(model.id)) {
				continue;
			}
			AdModel2 newModel = new AdModel2();
			newModel.adID = model.id;
			newModel.duration = model.duration;
			newModel.displayType = model.type;
			newModel.sprites = new Sprite[model.spriteLocation.Count];
			for (int i = 0; i < model.spriteLocation.Count; i++) {
				newModel.sprites[i] = Resources.Load<Sprite>(model.spriteLocation[i]);
			}
			adsDict.Add(model.id, newModel);
		}
	}

	private void LoadToScrollers(AdType type, AdsScroller[] scrollers, List<AdModel> modelList) {
		List<string> adID = new List<string>();
		foreach (AdModel item in modelList) {
			adID.Add(item.id);
		}
		AdModel2[] adModels = new AdModel2[adID.Count];
		// Each lookup succeeds because LoadSprite already cached every id of the same lists.
		for (int i = 0; i < adID.Count; i++) {
			adModels[i] = adsDict[adID[i]];
		}
		// Only the first scroller of a group gets the ScrollComplete callback, so analytics
		// receives completions from one scroller per group.
		bool setAsAnalytics = true;
		foreach (AdsScroller scroller in scrollers) {
			if (setAsAnalytics) {
				setAsAnalytics = false;
				scroller.InitializeAds(type, adModels, new System.Action<string, string, float>(ScrollComplete));
			} else {
				scroller.InitializeAds(type, adModels, null);
			}
		}
	}

	public void ScrollComplete (string adID, string adType, float duration) {
		AnalyticsManager.instance.ScrollComplete(adID, adType, duration);
	}
}

public class AdModel2 {
	public string adID;
	public float duration;
	public AdDisplayType displayType;
	public Sprite[] sprites;
}
