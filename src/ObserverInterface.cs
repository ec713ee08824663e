/// <summary>
/// An observer that is handed the subject through Update.
/// </summary>
public interface ObserverInterface
{
	void Update(ObservationSubjectInterface subject);
}
