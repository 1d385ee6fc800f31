using System.Collections.Generic;

/// <summary>
/// Holds the states by id; a change leaves the current state and enters the new one.
/// </summary>
public class FSMSystem {

	private List<FSMState> states = new List<FSMState>();

	public FSMState CurrentState { get; private set; }

	public int CurrentStateID { get { return CurrentState != null ? CurrentState.ID : -1; } }

	public void AddState(FSMState state)
	{
		states.Add(state);
	}

	public void PerformTransition(int id)
	{
		FSMState next = states.Find(s => s.ID == id);
		if (CurrentState != null)
			CurrentState.DoBeforeLeaving();
		CurrentState = next;
		next.DoBeforeEntering();
	}
}
