/*
 * Lazily provides one debugger component: the first access finds an existing one in the scene or
 * creates a GameObject named Debugger, and OnDestroy clears the cache so later access finds or
 * creates another.
 */
using UnityEngine;

public class BSDebugger : MonoBehaviour {
	private static BSDebugger _instance;
	public static BSDebugger instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<BSDebugger>();
				if (_instance == null) {
					GameObject go = new GameObject();
					go.name = "Debugger";
					_instance = go.AddComponent<BSDebugger>();
				}
			}
			return _instance;
		}
	}
	public static void Log(object message) {
	}
	public bool isGaldavelMode;
	public bool isShootUI;
	public bool offTimer;
	public bool disableBlock;
	public bool disableSteal;
	public string shootingInfo = string.Empty;
	public string shotInfo = string.Empty;
	void OnDestroy () {
		_instance = null;
	}
}
