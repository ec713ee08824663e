/*
 * An equality comparer that defers to ElementDescriptor's own Equals and GetHashCode, used as the
 * dictionary key comparer.
 */
using System.Collections.Generic;

public struct ElementDescriptorComparer : IEqualityComparer<ElementDescriptor>
{
    public bool Equals(ElementDescriptor x, ElementDescriptor y)
    {
        return x.Equals(y);
    }

    public int GetHashCode(ElementDescriptor obj)
    {
        return obj.GetHashCode();
    }
}
