/*
 * Holds advertisement definitions: a master adCollection addressed by id or index, and
 * per-placement lists of the same model type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AdsConfig : ScriptableObject {
	public List<AdModel> adCollection;
	public string courtMainTex;
	public List<AdModel> courtSide;
	public List<AdModel> ringSide;
	public List<AdModel> middleStadium;
	public List<AdModel> TopStadium;

	/// <summary>
	/// Linear search over adCollection only; the placement lists are not consulted. AddNewAd does
	/// not check ids itself.
	/// </summary>
	public bool IsIDUnique (string id) {
		for (int i = 0; i < adCollection.Count; i++) {
			AdModel data = adCollection[i];
			if (data.id == id) {
				return false;
			}
		}
		return true;
	}

	public void AddNewAd (AdModel model) {
		adCollection.Add(model);
	}

	public void UpdateAd (int index, AdModel model) {
    	adCollection[index] = model;
    }

	/// <summary>
	/// Returns -1 when no entry has that id.
	/// </summary>
	public int GetIndexOfAdID (string id) {
		for (int i = 0; i < adCollection.Count; i++) {
			if (adCollection[i].id == id) {
				return i;
			}
		}
		return -1;
	}
	
}

[Serializable]
public class AdModel {
	public string id;
	public float duration;
	public AdDisplayType type;
	public List<string> spriteLocation;
}
