// Stand-in for LeanTween: nothing is animated, so a tween sets its end value at once.
using UnityEngine;

public static class LeanTween
{
    public static void scale(GameObject gameObject, Vector3 to, float time) => gameObject.transform.localScale = to;
}
