/*
 * Maps element descriptors to indices in a palette where each color appears only once. The
 * constructor adds white first, so it gets index 0, and then registers six simple element colors
 * and the bush blocker. GetColor returns both the index and the color for a descriptor, falling
 * back to white. VisitEachColor walks the palette in index order, so indices line up with
 * GetColor's results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed class ElementPayoutColorMap
{
    private static Color DEFAULT_COLOR = Color.white;

    private int defaultColorIndex = -1;
    private Dictionary<ElementDescriptor, int> elementDescriptorColorMap = new Dictionary<ElementDescriptor, int>(new ElementDescriptorComparer());
    private List<Color> colorList = new List<Color>();

    public ElementPayoutColorMap()
    {
        defaultColorIndex = EnsureColor(DEFAULT_COLOR);
        SetColor(new Color(1.0f, 0.32f, 0.41f), ElementType.SIMPLE, ElementColor.RED);
        SetColor(new Color(0.28f, 0.76f, 0.98f), ElementType.SIMPLE, ElementColor.BLUE);
        SetColor(new Color(0.40f, 0.98f, 0.42f), ElementType.SIMPLE, ElementColor.GREEN);
        SetColor(new Color(0.98f, 0.43f, 0.98f), ElementType.SIMPLE, ElementColor.PURPLE);
        SetColor(new Color(1.0f, 1.00f, 0.48f), ElementType.SIMPLE, ElementColor.YELLOW);
        SetColor(new Color(1.0f, 0.70f, 0.20f), ElementType.SIMPLE, ElementColor.ORANGE);
        // The bush blocker is keyed with ElementColor.NONE, the default of SetColor.
        SetColor(new Color(0.0f,0.90f,0.10f), ElementType.BLOCKER_BUSH);
    }

    public void VisitEachColor(Action<int, Color> action)
    {
        if (action != null)
        {
            int colorCount = colorList.Count();
            for (int i = 0; i < colorCount; i++)
            {
                action.Invoke(i, colorList[i]);
            }
        }
    }

    /// <summary>
    /// A linear search compares colors exactly; a color not found is appended and its new index
    /// returned.
    /// </summary>
    private int EnsureColor(Color color)
    {
        int colorIndex = 0;
        bool found = false;
        int colorCount = colorList.Count();
        while (!found && colorIndex < colorCount)
        {
            found = color.Equals(colorList[colorIndex]);
            if (!found)
            {
                colorIndex++;
            }
        }
        if (!found)
        {
            colorIndex = colorCount;
            colorList.Add(color);
        }
        return colorIndex;
    }

    private void SetColor(Color color, ElementType elementType, ElementColor elementColor = ElementColor.NONE)
    {
        var colorIndex = EnsureColor(color);
        // Dictionary.Add throws on a duplicate descriptor, so each type and color pair can be set
        // only once.
        elementDescriptorColorMap.Add(new ElementDescriptor(elementType, elementColor, 0), colorIndex);
    }

    public int GetColor(ElementDescriptor elementDescriptor, out Color color)
    {
        int colorIndex = defaultColorIndex;
        // On a miss TryGetValue writes 0 over colorIndex, which still yields white only because
        // white was ensured first and sits at index 0.
        elementDescriptorColorMap.TryGetValue(elementDescriptor, out colorIndex);
        color = colorList[colorIndex];
        return colorIndex;
    }
}
