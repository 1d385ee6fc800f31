/*
 * Turns this object every frame to face the main camera; Camera.main must exist by Awake.
 */
using UnityEngine;

public class Selfie : MonoBehaviour {

	private Transform thisTransform;
	private Transform cameraTransform;

	void Awake () {
		thisTransform = transform;

		cameraTransform = Camera.main.transform;
	}

	void Update () {
		thisTransform.LookAt(cameraTransform);
	}

}
