using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// The pieces the scene code builds with, as a designer lays them out in a Unity scene: a child
/// object, a label, a picture, and a button with its listeners.
/// </summary>
public static class SceneParts
{
	public static GameObject Make (string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	public static Text Label (string name, Transform parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	public static Image Picture (string name, Transform parent)
	{
		return Make(name, parent).AddComponent<Image>();
	}

	/// <summary>
	/// A Button with its listeners in order; with no name it goes on the parent itself.
	/// </summary>
	public static Button Click (string name, Transform parent, params UnityAction[] calls)
	{
		Button button = (name == null ? parent.gameObject : Make(name, parent)).AddComponent<Button>();
		foreach (UnityAction call in calls)
			button.onClick.AddListener(call);
		return button;
	}

	/// <summary>
	/// A player card's details: the name and eight stats, one label each.
	/// </summary>
	public static QUAVITIAPlayerDetails Details (GameObject go)
	{
		QUAVITIAPlayerDetails d = go.AddComponent<QUAVITIAPlayerDetails>();
		Transform t = go.transform;
		d.name = Label("Name", t); d.speed = Label("Speed", t); d.threePt = Label("ThreePt", t);
		d.dunk = Label("Dunk", t); d.pass = Label("Pass", t); d.dribble = Label("Dribble", t);
		d.steal = Label("Steal", t); d.block = Label("Block", t); d.clutch = Label("Clutch", t);
		return d;
	}

	/// <summary>
	/// The prefab of a player picker's card: portrait, lock overlay and the player's details; a tap picks him.
	/// </summary>
	public static GameObject PlayerCard (string name)
	{
		GameObject card = new GameObject(name);
		Transform t = card.transform;
		PlayerRoster pr = card.AddComponent<PlayerRoster>();
		pr.portrait = Picture("Portrait", t).gameObject;
		pr.lockObject = Label("Lock", t, "LOCKED").gameObject;
		pr.lockObject.SetActive(false);
		Details(card);
		Click(null, t, pr.Clicked);
		return Engine.Prefab(card);
	}
}
