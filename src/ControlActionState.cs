using UnityEngine;
using InControl;

/// <summary>
/// The user's player: the left stick moves; with the ball Action1 shoots (dunk or layup near the
/// basket), Action2 crosses over, Action3 passes; without it Action1 blocks, Action2 steals and
/// Action3 hands control to the teammate.
/// </summary>
public class ControlActionState : FSMState {

	public PlayerController player;

	// The frame control was taken: the press that handed it over is not read again.
	int enteredFrame;

	public ControlActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		enteredFrame = Time.frameCount;
		player.UpdateFaceMode(FaceSwapper.FaceMode.normal);
	}

	public override void Act(float deltaTime)
	{
		InputDevice device = InputManager.ActiveDevice;
		player.Move(new Vector3(device.LeftStickX, 0, device.LeftStickY));
		player.TakeLooseBall();
		if (enteredFrame == Time.frameCount)
			return;
		if (player.HasBall()) {
			if (device.Action1.WasPressed)
				player.Attack();
			else if (device.Action2.WasPressed)
				player.Crossover();
			else if (device.Action3.WasPressed)
				player.ChangeActionState(PlayerController.ActionStateID.Pass);
		} else {
			if (device.Action1.WasPressed)
				player.ChangeActionState(PlayerController.ActionStateID.Block);
			else if (device.Action2.WasPressed)
				player.ChangeActionState(PlayerController.ActionStateID.Steal);
			else if (device.Action3.WasPressed)
				player.SwitchControl();
		}
	}
}
