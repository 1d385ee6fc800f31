using System.Collections.Generic;

/// <summary>
/// Holds the states by id; a change enters the new state.
/// </summary>
public class FSMSystem {

	private List<FSMState> states = new List<FSMState>();

	public FSMState CurrentState { get; private set; }

	public int CurrentStateID { get { return CurrentState.ID; } }

	public void AddState(FSMState state)
	{
		states.Add(state);
	}

	public void PerformTransition(int id)
	{
		CurrentState = states.Find(s => s.ID == id);
		CurrentState.DoBeforeEntering();
	}
}
