/*
 * Makes booster elements and picks random colours and stripe directions, all from one
 * System.Random that the context binds once.
 */
using System;

public class ElementCreator
{
    private static readonly ElementColor[] ELEMENT_COLORS = { ElementColor.RED, ElementColor.BLUE, ElementColor.GREEN, ElementColor.PURPLE, ElementColor.YELLOW, ElementColor.ORANGE };

    private Random random = new Random();

    public ElementColor randomElementColor()
    {
        // Next(6) returns 0 to 5, which indexes only the six listed colours, so NONE is never
        // picked.
        return ELEMENT_COLORS[random.Next(ELEMENT_COLORS.Length)];
    }

    public BoosterType randomStripeBoosterType()
    {
        // Horizontal and vertical stripes are equally likely.
        return random.Next(2) == 0 ? BoosterType.STRIPE_HORIZONTAL : BoosterType.STRIPE_VERTICAL;
    }

    public IElement createBooster(BoosterType boosterType, ElementColor elementColor)
    {
        return new ElementBooster(boosterType, elementColor);
    }

    public IElement createRandomStripeBooster(ElementColor elementColor)
    {
        return createBooster(randomStripeBoosterType(), elementColor);
    }
}
