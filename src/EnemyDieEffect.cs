/*
 * On Start, one pooled flash sprite appears at 75% opacity and scales from 0.7 to 1.1 over time1.
 * It then shrinks to 0.9 over time2 and is released when that tween ends. The ball field carries
 * the instance between the two steps.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class EnemyDieEffect : MonoBehaviour
{
    float time1 = 0.05f;
    float time2 = 0.04f;
    GameObject ball;
    void Start()
    {
        StartCoroutine(Effect());
    }

    void Update()
    {

    }

    IEnumerator Effect()
    {
        Ball1();
        yield return new WaitForSeconds(time1);
        Ball2();
        yield return new WaitForSeconds(time2);
        yield return null;
    }
    public void Ball1()
    {
        var pos = transform.position;
        pos.z = 0;
        ball = Singleton<ObjectPool>.me.InstancePrefab("effect/flash_effect_img");
        var sprite = ball.GetComponent<SpriteRenderer>();
        var tmpcolor = sprite.color;
        tmpcolor.a = 0.75f;
        sprite.color = tmpcolor;
        ball.transform.position = pos;
        ball.transform.localScale =new Vector3(0.7f, 0.7f, 0.7f);
        ball.transform.DOScale(1.1f, time1);

    }

    public void Ball2()
    {
        // Relies on Ball1 having set ball first; otherwise this dereferences null.
        ball.transform.DOScale(0.9f, time2);
        Singleton<ObjectPool>.me.DestoryObject(ball, time2);
    }
}
