/// <summary>
/// Identifies how an element looks by type, colour and variant, compared field by field. The hash
/// folds the three fields with 31: SIMPLE RED (0, 1, 0) hashes to 31, and BOOSTER RED SQUARE (1, 1,
/// 4) to (0*31+... no: (1*31+1)*31+4 = 996. The view uses ToString as the name of the element's
/// object.
/// </summary>
public struct ElementDescriptor
{
    public ElementType type;
    public ElementColor color;
    /// <summary>
    /// 0 for plain elements, the BoosterType for a booster.
    /// </summary>
    public int variant;

    public ElementDescriptor(ElementType type, ElementColor color, int variant)
    {
        this.type = type;
        this.color = color;
        this.variant = variant;
    }

    public override bool Equals(object obj)
    {
        return obj is ElementDescriptor && Equals((ElementDescriptor)obj);
    }

    public bool Equals(ElementDescriptor other)
    {
        return type == other.type && color == other.color && variant == other.variant;
    }

    public override int GetHashCode()
    {
        return ((int)type * 31 + (int)color) * 31 + variant;
    }

    public override string ToString()
    {
        return type + " " + color + " " + variant;
    }
}
