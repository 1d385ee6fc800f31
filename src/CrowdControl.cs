/*
 * Drives crowd animations and camera flash particle rates from ball events. A dunk or a basket
 * switches to heavy flashes and cheering. A coroutine started after a basket or an inbound waits
 * two seconds, then restores the normal rate and seats the crowd.
 */
using UnityEngine;
using System.Collections;

public class CrowdControl : MonoBehaviour {
	public BallController ball;
	BallController.StatusID currentBallID;
	public bool cheer = false;
	public bool sit = false;
	public GameObject[] crowd;
	public ParticleSystem[] cameraFlashes;
	public bool isCheering;
	private float normalFlash = 2;
	/// <summary>
	/// Both flash levels read the first particle system, so cameraFlashes needs at least one entry.
	/// </summary>
	private float mediumFlash {
		get {
			return cameraFlashes[0].maxParticles / 2;
		}
	}
	private float heavyFlash {
		get {
			return cameraFlashes[0].maxParticles;
		}
	}
	void Start () {
		SetEmissionRate(normalFlash);
		ball.OnDunking += OnDunking;
		ball.OnReadyForInbound += OnReadyForInbound;
		ball.OnScoreThree += OnScore;
		ball.OnScoreTwo += OnScore;
	}

	private void OnScore (PlayerController obj) {
		SetEmissionRate(heavyFlash);
		Cheer();
		StartCoroutine(ReturnToNormalCrowd());
	}

	private void OnReadyForInbound (PlayerController obj) {
		StartCoroutine(ReturnToNormalCrowd());
	}

	IEnumerator ReturnToNormalCrowd () {
		yield return new WaitForSeconds(2);
		SetEmissionRate(normalFlash);
		Sit();
	}

	/// <summary>
	/// A dunk starts no coroutine of its own; the crowd sits again only after the next inbound or
	/// score.
	/// </summary>
	private void OnDunking (PlayerController obj) {
		BSDebugger.Log ("DUNK CHEER");
		SetEmissionRate(heavyFlash);
		Cheer();
	}

	void Update () {
		// Inspector flags used to trigger a cheer or a sit once by hand.
		if (cheer) {
			cheer = false;
			Cheer();
		}
		if (sit) {
			sit = false;
			Sit();
		}
	}

	/// <summary>
	/// isCheering makes Cheer and Sit do nothing when already in that state, so animator triggers
	/// fire once per change; every crowd object needs an Animator.
	/// </summary>
	public void Cheer () {
		if (isCheering) return;
		isCheering = true;

		foreach (GameObject obj in crowd) {
			obj.GetComponent<Animator>().SetTrigger("StartCheer");
			SetEmissionRate(heavyFlash);
		}
	}
	public void Sit () {

		if (isCheering == false) return;
		isCheering = false;
		foreach (GameObject obj in crowd) {
			obj.GetComponent<Animator>().SetTrigger("StartSit");
			SetEmissionRate(normalFlash);
		}
	}

	public void SetEmissionRate (float rate) {
		foreach(ParticleSystem flash in cameraFlashes) {
			flash.emissionRate = rate;
		}
	}
}
