/*
 * Holds one static canvas scale factor shared by all users, starting at 1.
 */
using UnityEngine;

public class MapCamera : MonoBehaviour
{
	public static float canvasScaler = 1;
}
