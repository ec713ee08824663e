/// <summary>
/// Holds a loading-view state that starts at NONE and notifies observers only when SetState changes
/// it.
/// </summary>
public sealed class LoadingViewSubject : ObservationSubject
{
	public enum State
	{
		NONE,
		CHANGE,
		SHOW,
		HIDE
	}

	private State state;

	public LoadingViewSubject()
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
