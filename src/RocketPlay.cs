/*
 * Launches the rocket from its local origin, with its per-frame rise growing by 0.2 each frame,
 * and deactivates this object when the bom PlaySprite calls back at its end.
 */
using UnityEngine;
public class RocketPlay : MonoBehaviour
{
    public GameObject bom;
    public GameObject huojian;
    float addSpeed;
    void OnEnable()
    {
        bom.GetComponent<PlaySprite>().SetCallBack(CallBack);
        huojian.transform.localPosition = Vector3.zero;
        addSpeed = 0;
    }
    void Update()
    {
        addSpeed += 0.2f;
        huojian.transform.localPosition += new Vector3(0, addSpeed, 0);
    }
    void CallBack()
    {
        gameObject.SetActive(false);
    }
}
