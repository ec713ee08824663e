using System.Collections.Generic;

/// <summary>
/// Elements still being created, in the order they were retained.
/// </summary>
public class ActiveElementList
{
    private Queue<IElement> elements = new Queue<IElement>();

    public void Retain(IElement element)
    {
        elements.Enqueue(element);
    }

    public void Release()
    {
        if (elements.Count > 0)
        {
            IElement element = elements.Dequeue();
            if (element.Status == ElementStatus.CREATING)
            {
                element.Status = ElementStatus.LIVE;
            }
        }
    }
}
