/*
 * Demonstrates movement styles with IMGUI repeat buttons that act on each GUI pass while held:
 * reset, fixed-step MoveTowards, a fixed-factor Lerp, and curve-driven Lerp and LerpUnclamped
 * whose parameter grows with time.
 */
using UnityEngine;

public class BSTest : MonoBehaviour {
    private Vector3 targetPos = new Vector3(0, 0, 10);
    public float moveFactor = 0.1f;
    public float moveDalayTime = 1;

    [SerializeField]
    public AnimationCurve curve;
    private float x;
    private Vector3 objectPos;
    private Vector3 originPos;

    private void Start() {
        // Rewrites the second key to time 3 and value 0.5, so the curve needs at least two keys.
        var keys = curve.keys;
        keys[1].time = 3;
        keys[1].value = 0.5f;
        curve.keys = keys;
        objectPos = transform.position;
        originPos = transform.position;
    }

    private void OnDrawGizmos() {
        Start();
    }

    private void Update() {
    }

    private void OnGUI() {
        if (GUILayout.RepeatButton("复位")) {
            objectPos = originPos;
            transform.position = originPos;
            x = 0;
        }
        if (GUILayout.RepeatButton("匀速移动")) {
            objectPos = transform.position;
            transform.position = Vector3.MoveTowards(objectPos, targetPos, moveFactor);
        }
        if (GUILayout.RepeatButton("变速移动")) {
            transform.position = Vector3.Lerp(objectPos, targetPos, moveFactor);
        }
        if (GUILayout.RepeatButton("自定义变速")) {
            // x gains one unit per moveDalayTime seconds held. Lerp clamps the curve value to
            // 0..1, while LerpUnclamped below lets values outside that range overshoot or reverse.
            x += Time.deltaTime / moveDalayTime;
            transform.position = Vector3.Lerp(objectPos, targetPos, curve.Evaluate(x));
        }
        if (GUILayout.RepeatButton("自定义变速2")) {
            x += Time.deltaTime / moveDalayTime;
            transform.position = Vector3.LerpUnclamped(objectPos, targetPos, curve.Evaluate(x));
        }
    }
}
