/*
 * The hunter's animation states; their lower-case names pick the Spine animation.
 */
using UnityEngine;

public class HunterView : MonoBehaviour
{
    public enum State
    {
        IDLE,
        ATTACK
    }
}
