/*
 * Draws reload progress by sliding Arrow between MinX and MaxX and stretching core along x by the
 * same fraction.
 */
using UnityEngine;

public class ReloadBar : MonoBehaviour {

    public GameObject Arrow;
    public GameObject core;
    public float MinX = -0.57f;
    public float MaxX = 0.6f;

    Vector3 tempPos;

    public void SetPercent(float percent)
    {
        // Lerp clamps the fraction to 0..1: 0.5 puts the arrow at 0.015 with the default bounds.
        float itemx = Mathf.Lerp(MinX, MaxX, percent);
        tempPos = Arrow.transform.localPosition;
        tempPos.x = itemx;
        Arrow.transform.localPosition = tempPos;

        core.transform.localScale = new Vector3(percent, 1, 1);
    }
}
