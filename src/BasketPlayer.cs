/*
 * Describes a roster player and the head sprites used to draw him, loading assets from Resources
 * by path on demand.
 */
using System;
using UnityEngine;

[Serializable]
public class BasketPlayer {
	public int currentIndex;
	public string firstName;
	public string lastName;
	public Material bodyMaterial;
	public string bodyMaterialLocation;
	public string portraitLocation;
	public int jerseyNumber;
	public Teams team;
	public BasketballPosition position;
	public bool isLockedByDefault;
	public bool isStarter;
	public bool isHidden;

	// STATS
	public float speed;
	public float dunk;
	public float threePoints;
	public float pass;
	public float dribble;
	public float steal;
	public float block;
	public float rebound;

	public int bodyFigureIndex; 
	public int height;
	public bool isLefty;
	public float jumpshotLeap = 1.0f;

	public Head frontHead;
	public Head sideHead;
	public Head backHead;
	public Head exp1Head;
	public Head exp2Head;

	/// <summary>
	/// Loads the material from bodyMaterialLocation on every read; assignments are ignored.
	/// </summary>
	public Material bodyMaterial2 {
		get {
			return Resources.Load(bodyMaterialLocation, typeof(Material)) as Material;
		}
		set {
		}
	}

	/// <summary>
	/// Initial plus last name, e.g. firstName "Sam" and lastName "Doe" give "S. Doe"; an empty
	/// firstName throws an IndexOutOfRangeException.
	/// </summary>
	public string formattedName {
		get {
			return string.Format("{0}. {1}", firstName[0], lastName);
		}
	}
}

[Serializable]
public class Head {
	private Sprite _headSprite;
	public string HeadLocation;
	public Vector3 offset;
	public Vector3 offsetReversed;
	/// <summary>
	/// A sprite assigned through the setter wins; otherwise each read falls back to HeadSprite2,
	/// which loads from HeadLocation or returns null when HeadLocation is empty.
	/// </summary>
	public Sprite HeadSprite {
		get {
			if (_headSprite == null) {
				return HeadSprite2;
			}
			return _headSprite;
		}

		set {
			this._headSprite = value;
		}
	}

	public Sprite HeadSprite2 {
		get {
			if (HeadLocation == string.Empty) {
				return null;
			}
			return Resources.Load(HeadLocation, typeof(Sprite)) as Sprite;
		}
		set {

		}
	}
}
