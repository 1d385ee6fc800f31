/*
 * Builds a row of turning avatars from the player and team configs loaded from Resources. Start
 * creates one avatar for each player not marked hidden, as a child of this object. It dresses the
 * avatar from the player's and the team's data and lines the avatars up along X. Update then turns
 * every direct child about Y while willRotate is set.
 */
using UnityEngine;

public class PlayerLoader : MonoBehaviour {


	private TeamConfig teamConfig;
	private PlayerConfig playerConfig;

	public GameObject playerControllerPrefab;
	public GameObject avatarPrefab;
	public bool willRotate = true;
	// Use this for initialization
	void Start () {
	
		playerConfig = UnityEngine.Resources.Load("Players/Players") as PlayerConfig;
		teamConfig = UnityEngine.Resources.Load("Teams/Teams") as TeamConfig;

		// The counter is incremented before use, so the first shown player stands at x = -6 and
		// the next at -5. Hidden players take no slot.
		int numberXPosition = -7;
		for (int i = 0; i < playerConfig.basketplayers.Count; i++)
		{
			BasketPlayer player = playerConfig.basketplayers[i];
			if(player.isHidden) continue;

			numberXPosition++;
			BSDebugger.Log( i + " " + player.firstName + " " + player.lastName);

			// Every visible player's team must resolve here, since its fields are read without a
			// check.
			BasketballTeam playerTeam = teamConfig.GetTeam(player.team);

			GameObject avatar = Instantiate(avatarPrefab) as GameObject;

			avatar.transform.parent = transform;

			Material jerseyMatHolder = UnityEngine.Resources.Load(playerTeam.homeJerseyLocation) as Material;
			Material jerseyAwayHolder = UnityEngine.Resources.Load(playerTeam.awayJerseyLocation) as Material;

			FaceSwapper faceSwapper = avatar.GetComponent<FaceSwapper>();
			faceSwapper.front = player.frontHead;
			faceSwapper.side = player.sideHead;
			faceSwapper.back = player.backHead;

			JerseyModifier jerseyModifier = avatar.GetComponent<JerseyModifier>();
			jerseyModifier.number = player.jerseyNumber +"";
			jerseyModifier.name = player.lastName;


			BodyTypeModifier bodyTypeModifier = avatar.GetComponent<BodyTypeModifier>();
			bodyTypeModifier.ChangeBodyType( player.bodyMaterial2);


			// A team with an empty number font path keeps the jersey's current number font.
			if( playerTeam.numberFontLocation != string.Empty)
			{
				Font numberFont = UnityEngine.Resources.Load(playerTeam.numberFontLocation) as Font;
				jerseyModifier.numberFont = numberFont;
			}

			if( playerTeam.nameFontLocation != string.Empty)
			{
			}

			jerseyModifier.jerseyMaterial = jerseyMatHolder;

			jerseyModifier.fontColor = playerTeam.homeFontColor;
			jerseyModifier.UpdateTexture();



			// UpdateFace runs once at the default facing and again after a -70 degree yaw, and the
			// avatar is then left facing 180 degrees.
			avatar.transform.position = new Vector3(numberXPosition,0,0);
			faceSwapper.UpdateFace();
			avatar.transform.eulerAngles = new Vector3( 0, -70f, 0);
			faceSwapper.UpdateFace();

			avatar.transform.eulerAngles = new Vector3( 0, 180f, 0);

		}








	}
	
	// Update is called once per frame
	void Update () 
	{

		if ( ! willRotate) return;
		// rotate children
		// Only direct children are rotated, at 20 degrees per second.
		for( int i = 0; i < base.transform.childCount; i++)
		{

			Transform child = base.transform.GetChild(i);
			Vector3 rotation= child.eulerAngles;
			
			
			// Scaling by deltaTime keeps the turn at 20 degrees per second whatever the frame
			// rate.
			rotation.y += 20*Time.deltaTime;
			child.eulerAngles = rotation;
		}


















	}
}
