/// <summary>
/// Tutorial action kinds; BOOSTER_WITH_ELEMENT_TARGET is its only value.
/// </summary>
public enum TutorialActionType
{
    BOOSTER_WITH_ELEMENT_TARGET
}
