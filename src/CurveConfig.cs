/*
 * Holds four animation curves set in the inspector for other components to read.
 */
using UnityEngine;

public class CurveConfig : MonoBehaviour {
    public AnimationCurve lerp;
    public AnimationCurve up;
    public AnimationCurve down;
    public AnimationCurve xxx;
}
