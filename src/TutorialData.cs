/*
 * Pairs a tutorial action type with its targetable tokens, an initially empty list.
 */
using System.Collections.Generic;

public class TutorialData
{
    public TutorialActionType actionType;
    public List<Token> targetableTokens = new List<Token>();
}
