using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class TmpAvatarProbe
{
	readonly ITestOutputHelper o; public TmpAvatarProbe(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Probe ()
	{
		GameScenes.Register(); Engine.Reset(null, 3); BSGameManager.Reset();
		Engine.LoadScene("Test_101");
		CrowdControl crowd = Engine.Find("Crowd").GetComponent<CrowdControl>();
		Transform cam = Camera.main.transform;
		FaceSwapper face = Engine.Find("Player1").GetComponentInChildren<FaceSwapper>();
		for (int s = 0; s < 60; s++) {
			Engine.Seconds(1);
			o.WriteLine(s + " cheer=" + crowd.isCheering + " flash=" + crowd.cameraFlashes[0].emissionRate + " cam=" + cam.position + " ball=" + crowd.ball.transform.position + " owner=" + (crowd.ball.ownerPlayer ? crowd.ball.ownerPlayer.name : "-") + " face=" + face.GetComponent<PlayerDirection>().facingDirection + " " + (face.renderer.sprite ? face.renderer.sprite.name : "none") + " ind=" + Engine.Find("Player1").GetComponent<PlayerController>().playerIndicator.transform.position);
		}
		o.WriteLine(string.Join("\n", Engine.Output.Where(l => l.Contains("error"))));
	}
}
