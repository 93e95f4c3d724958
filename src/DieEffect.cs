/*
 * On Start, a coroutine spawns pooled flash sprites at this object's position, with z flattened to
 * 0, in a fixed order. First a large flash fades over time1, then a small one grows over time2.
 * Last, a large opaque one is held for time3 before Ball4 fades it over time4. Each pooled
 * instance is handed back to the pool when its tween ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class DieEffect : MonoBehaviour
{
    public float time1 = 0.05f;
    public float time2 = 0.05f;
    public float time3 = 0.17f;
    public float time4 = 0.4f;

    /// <summary>
    /// Only state shared across calls: Ball3 writes it and Ball4 reads it, so Ball4 must run after
    /// Ball3.
    /// </summary>
    GameObject ball3;
    void Start()
    {
        StartCoroutine(Effect());
    }
    void Update()
    {

    }
    /// <summary>
    /// With default times, flashes start at 0, 0.05 and 0.10 seconds, and the last fade runs from
    /// 0.27 to about 0.67 seconds.
    /// </summary>
    IEnumerator Effect()
    {
        Ball1();
        yield return new WaitForSeconds(time1);
        Ball2();
        yield return new WaitForSeconds(time2);
        Ball3();
        yield return new WaitForSeconds(time3);
        Ball4();
        yield return null;
    }
    public void Ball1()
    {
        var pos = transform.position;
        pos.z = 0;
        var ball = Singleton<ObjectPool>.me.InstancePrefab("effect/flash_effect_img");
        var sprite = ball.GetComponent<SpriteRenderer>();
        var tmpcolor = sprite.color;
        // Opacity is forced to 1 because this class fades the same prefab to 0 before releasing
        // it.
        tmpcolor.a = 1;
        sprite.color = tmpcolor;
        ball.transform.position = pos;
        ball.transform.localScale = new Vector3(50, 50, 50);
        sprite.DOFade(0, time1);
        Singleton<ObjectPool>.me.DestoryObject(ball, time1);
    }

    public void Ball2()
    {
        var pos = transform.position;
        pos.z = 0;
        var ball = Singleton<ObjectPool>.me.InstancePrefab("effect/flash_effect_img");
        var sprite = ball.GetComponent<SpriteRenderer>();
        var tmpcolor = sprite.color;
        tmpcolor.a = 1;
        sprite.color = tmpcolor;
        ball.transform.position = pos;
        ball.transform.localScale = new Vector3(1, 1, 1);
        // Grows from scale 1 to 7 and is released when the tween finishes.
        ball.transform.DOScale(7, time2);
        Singleton<ObjectPool>.me.DestoryObject(ball, time2);
    }

    public void Ball3()
    {
        var pos = transform.position;
        pos.z = 0;
        ball3 = Singleton<ObjectPool>.me.InstancePrefab("effect/flash_effect_img");
        var sprite = ball3.GetComponent<SpriteRenderer>();
        var tmpcolor = sprite.color;
        tmpcolor.a = 1;
        sprite.color = tmpcolor;
        ball3.transform.position = pos;
        // No tween or release here; this instance stays fully visible until Ball4 runs.
        ball3.transform.localScale = new Vector3(50, 50, 50);
    }
    public void Ball4()
    {
        ball3.GetComponent<SpriteRenderer>().DOFade(0, time4);
        Singleton<ObjectPool>.me.DestoryObject(ball3, time4);
    }

}
