using UnityEngine;

/// <summary>
/// Shot accuracy shape of the player indicator; the indicator keeps it hidden.
/// </summary>
public class PolygonGenerator : MonoBehaviour {
}
