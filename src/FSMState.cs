/// <summary>
/// One state of a player's action machine. The id is the PlayerController.ActionStateID it plays.
/// </summary>
public abstract class FSMState {

	protected int stateID;

	public int ID { get { return stateID; } }

	public FSMState(int id)
	{
		stateID = id;
	}

	public virtual void DoBeforeEntering() { }

	public virtual void Act(float deltaTime) { }
}
