/*
 * Spins this object about Z using one very long DOTween rotation: -360000 degrees (1000 turns)
 * over RotSpeed*10000 seconds, which is 20 s per turn at the default of 2.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LightRot : MonoBehaviour
{
    public float RotSpeed = 2;
    void Start()
    {
        transform.DOLocalRotate(new Vector3(0, 0, -360000), RotSpeed * 10000, RotateMode.FastBeyond360);
    }
}
