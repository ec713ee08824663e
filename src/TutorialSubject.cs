/// <summary>
/// Observers are told only when the state really changes.
/// </summary>
public sealed class TutorialSubject : ObservationSubject
{
	public enum State
	{
		NONE,
		SHOW
	}

	private State state;

	public TutorialSubject()
	{
		state = State.NONE;
	}

	public State GetState()
	{
		return state;
	}

	public void SetState(State newState)
	{
		if (state != newState)
		{
			state = newState;
			Notify();
		}
	}
}
