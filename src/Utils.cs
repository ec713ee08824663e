using UnityEngine;

public static class Utils
{
    public static Vector3 CalculateQuadraticBezierPoint(Vector3 p0, Vector3 p1, Vector3 p2, float t)
    {
        // (1-t)^2 p0 + 2(1-t)t p1 + t^2 p2
        float u = 1 - t;
        return u * u * p0 + 2 * u * t * p1 + t * t * p2;
    }
}
