using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps an ordered list of observers with no duplicates or nulls and calls them in the order they
/// attached.
/// </summary>
public abstract class ObservationSubject : ObservationSubjectInterface
{
	private List<ObserverInterface> observerList;

	public ObservationSubject()
	{
		observerList = new List<ObserverInterface>();
	}

	public void Attach(ObserverInterface observer)
	{
		if (observer != null && !observerList.Contains(observer))
		{
			observerList.Add(observer);
		}
	}

	public void Detach(ObserverInterface observer)
	{
		if (observer != null && observerList.Contains(observer))
		{
			observerList.Remove(observer);
		}
	}

	protected void Notify()
	{
		// The count is taken once, so an observer attached during Notify is not called this round,
		// and a detach during it can throw.
		int size = observerList.Count();
		for (int i = 0; i < size; i++)
		{
			ObserverInterface observer = observerList.ElementAt(i);
			if (observer != null)
			{
				observer.Update(this);
			}
		}
	}
}
