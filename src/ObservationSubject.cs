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
		// The list is copied once, so an observer attached during Notify is not called this round,
		// and one detached during it is still called.
		List<ObserverInterface> observers = observerList.ToList();
		int size = observers.Count();
		for (int i = 0; i < size; i++)
		{
			ObserverInterface observer = observers.ElementAt(i);
			if (observer != null)
			{
				observer.Update(this);
			}
		}
	}
}
