using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Texts that show one player's name and stats.
/// </summary>
public class QUAVITIAPlayerDetails : MonoBehaviour
{
	public new Text name;
	public Text speed;
	public Text threePt;
	public Text dunk;
	public Text pass;
	public Text dribble;
	public Text steal;
	public Text block;
	public Text clutch;
}
