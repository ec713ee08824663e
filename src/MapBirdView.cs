using UnityEngine;

/// <summary>
/// Marks the bird on the map; BirdRewardCongratsView starts its flight from this transform.
/// </summary>
public class MapBirdView : MonoBehaviour
{
}
