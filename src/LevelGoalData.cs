/*
 * Pairs a goal's token and element descriptor with its plan and result values.
 */
using UnityEngine;

public struct LevelGoalData
{
    public Token token;
    public ElementDescriptor elementDescriptor;
    public int plan;
    public int result;
}
