/*
 * xUnit tests that load the game's scenes, move time forward and check what the avatar shows: the
 * court-side ad boards and their analytics lines, the dressed preview row, the match jerseys
 * picked by userJerseyIndex, and the face sprite picked by heading. Every test goes through Load,
 * which registers the scenes once, clears the Engine and BSGameManager state and then loads the
 * scene. After that a test moves on with Engine.Step or Engine.Seconds and reads Engine.Output or
 * objects found by their path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AvatarTests
{
	/// <summary>
	/// This is static, so GameScenes.Register runs once for all tests of this class, while the
	/// resets below still run on every load.
	/// </summary>
	static bool registered;

	static void Load (string scene)
	{
		if (!registered) { GameScenes.Register(); registered = true; }
		// The resets come before LoadScene so the scene starts without the engine objects or
		// static game values left by an earlier test.
		Engine.Reset();
		BSGameManager.Reset();
		Engine.LoadScene(scene);
	}

	static string[] AdEvents (string placement)
	{
		// The trailing colon keeps one placement from matching another whose name begins with the
		// same text, for example CourtSide and CourtSide2.
		return Engine.Output.Where(l => l.StartsWith("[analytics] AdScroll:" + placement + ":")).ToArray();
	}

	/// <summary>
	/// Each board shows the placement's ads in order and wraps; only the first board of a placement
	/// reports, once per completed display, with the ad's duration.
	/// </summary>
	[Fact]
	public void AdsRotateInOrderAndReportEachDisplayOnce ()
	{
		Load("Test_101");
		AdsConfig config = Resources.Load<AdsConfig>("Ads/AdsConfig");
		var ads = config.courtSide;
		Engine.Step();
		Image board = Engine.Find("CourtSide1/BlockA/Ad0").GetComponent<Image>();
		// Before any rotation the board shows the first ad, whose sprite is named after the last
		// segment of that ad's first sprite path.
		Assert.Equal(ads[0].spriteLocation[0].Split('/').Last(), board.sprite.name);
		// The test allows 1 / 0.3 + 0.2 ≈ 3.53 seconds on top of each ad's own duration before it
		// expects the report.
		float wipe = 1 / 0.3f + 0.2f;
		// The loop runs ads.Count + 1 times, so the last pass wraps back to ad 0. With 3 ads, i
		// runs from 0 to 3, ad 0 is reported twice and there are 4 lines in all.
		for (int i = 0; i <= ads.Count; i++) {
			AdModel ad = ads[i % ads.Count];
			Engine.Seconds(ad.duration + wipe);
			Assert.Equal("[analytics] AdScroll:CourtSide:" + ad.id + " " + ad.duration, AdEvents("CourtSide").Last());
			// The count grows by exactly one per display, so no second board of the placement adds
			// a line.
			Assert.Equal(i + 1, AdEvents("CourtSide").Length);
		}
		Assert.Equal(256, Engine.Find("CourtFloor").GetComponent<MeshRenderer>().material.mainTexture.width);
	}

	[Fact]
	public void PreviewRowIsDressedAndTurns ()
	{
		Load("AvatarPreview");
		Engine.Step();
		PlayerConfig players = Resources.Load<PlayerConfig>("Players/Players");
		// Hidden players are left out, and the row must hold one child per visible player in
		// config order.
		var visible = players.basketplayers.Where(p => !p.isHidden).ToList();
		Transform row = Engine.Find("PlayerLoader").transform;
		Assert.Equal(visible.Count, row.childCount);
		JerseyModifier jersey = row.GetChild(0).GetComponent<JerseyModifier>();
		// The first child's jersey material name must hold "#" followed by the number, a space and
		// the last name of the first visible player.
		Assert.Contains("#" + visible[0].jerseyNumber + " " + visible[0].lastName, jersey.jerseyRenderer.material.name);
		float yaw = row.GetChild(0).eulerAngles.y;
		Engine.Seconds(1);
		// The yaw is compared to one decimal place, and one second of play must add 20 degrees.
		Assert.Equal(yaw + 20, row.GetChild(0).eulerAngles.y, 1);
		Engine.Find("CustomAvatar").GetComponent<AvatarCustomizer>().NextBodyMat();
		// One call to NextBodyMat must move the body onto the material named body2.
		Assert.Equal("body2", Engine.Find("CustomAvatar/Body").GetComponent<Renderer>().material.name);
	}

	/// <summary>
	/// userJerseyIndex 0 dresses team 1 at home and team 2 away; any other value swaps them. Each
	/// jersey carries its player's number and name.
	/// </summary>
	[Theory]
	[InlineData(0, "alaska_home", "meralco_away")]
	[InlineData(1, "alaska_away", "meralco_home")]
	public void MatchJerseysFollowTheHomeSide (int userJerseyIndex, string team1Jersey, string team2Jersey)
	{
		// The team choice and the jersey index are set before Load, and the scene reads them when
		// it starts.
		PlayerConfig players = Resources.Load<PlayerConfig>("Players/Players");
		TeamConfig teams = Resources.Load<TeamConfig>("Teams/Teams");
		var home = players.GetStarters(Teams.Alaska);
		var away = players.GetStarters(Teams.Meralco);
		TeamPlayerSelectionManager.Instance.SetTeam1(teams.GetTeam(Teams.Alaska), home[0], home[1]);
		TeamPlayerSelectionManager.Instance.SetTeam2(teams.GetTeam(Teams.Meralco), away[0], away[1]);
		BSGameManager.userJerseyIndex = userJerseyIndex;
		Load("Test_101");
		Engine.Step();
		// The static index is put back to 0 after the scene has started, so the value does not
		// reach later tests.
		BSGameManager.userJerseyIndex = 0;
		foreach (string player in new[] { "Player1", "Teammate", "MatchUp1", "MatchUp2" }) {
			JerseyModifier jersey = Engine.Find(player).GetComponentInChildren<JerseyModifier>();
			bool team1 = player == "Player1" || player == "Teammate";
			BasketballTeam team = teams.GetTeam(team1 ? Teams.Alaska : Teams.Meralco);
			string side = team1 ? team1Jersey : team2Jersey;
			Color font = side.EndsWith("home") ? team.homeFontColor : team.awayFontColor;
			// The JerseyModifier's object name must equal exactly one starter's last name,
			// otherwise Single throws and the test fails.
			BasketPlayer stats = (team1 ? home : away).Single(p => p.lastName == jersey.name);
			// The expected name is side, "#number", last name and the font Color's ToString, in
			// that order. For userJerseyIndex 1, Player1 expects "alaska_away #…" with Alaska's
			// away font colour.
			Assert.Equal(side + " #" + stats.jerseyNumber + " " + stats.lastName + " " + font, jersey.jerseyRenderer.material.name);
		}
	}

	/// <summary>
	/// The avatar turns from south-east to each heading; North and South keep the mirroring they had.
	/// </summary>
	[Theory]
	[InlineData(0, FacingDirection.North, "back", -1)]
	[InlineData(40, FacingDirection.NorthEast, "back", -1)]
	[InlineData(95, FacingDirection.East, "side", -1)]
	[InlineData(-140, FacingDirection.SouthWest, "front", 1)]
	public void FaceFollowsTheHeading (float yaw, FacingDirection direction, string head, float scaleX)
	{
		Load("AvatarPreview");
		GameObject avatar = Engine.Find("CustomAvatar");
		FaceSwapper face = avatar.GetComponent<FaceSwapper>();
		// A step at 135 degrees fixes the starting south-east heading first, so the second step
		// sees a turn from there to yaw.
		avatar.transform.eulerAngles = new Vector3(0, 135, 0);
		Engine.Step();
		avatar.transform.eulerAngles = new Vector3(0, yaw, 0);
		Engine.Step();
		Assert.Equal(direction, avatar.GetComponent<PlayerDirection>().facingDirection);
		Head expected = head == "back" ? face.back : head == "side" ? face.side : face.front;
		Assert.Equal(expected.HeadLocation.Split('/').Last(), face.renderer.sprite.name);
		// Headings to the north or south keep the mirroring left by south-east: yaw 0 turns to
		// North, shows the back head and keeps scale −1.
		Assert.Equal(scaleX, face.faceTransform.localScale.x);
	}
}
