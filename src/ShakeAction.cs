using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 晃动 一般作为受击效果
/// </summary>
public class ShakeAction : MonoBehaviour
{

    public float interval = 0.1f;
    public float Value = 0.08f;
    /// <summary>
    /// The rest position captured when Shake starts.
    /// </summary>
    Vector3 pos;
    bool IsShake = false;
    float lastShake;
    float time;

    // Update is called once per frame
    void Update()
    {
        // Moves at most once per interval. Each step picks ±Value on x and y independently, so the
        // object sits on one of four diagonal points around pos.
        if (IsShake && Time.time > lastShake + interval)
        {
            List<float> offsetList = new List<float>();
            offsetList.Add(-Value);
            offsetList.Add(Value);
            int x = Random.Range(0, 2);
            int y = Random.Range(0, 2);
            transform.position = pos + new Vector3(offsetList[x], offsetList[y], 0);
            lastShake = Time.time;
        }

    }
    /// <summary>
    /// 停止震动
    /// </summary>
    public void StopShake()
    {
        IsShake = false;
        transform.position = pos;
    }
    /// <summary>
    /// 震动
    /// </summary>
    /// <param name="time">时间</param>
    public void Shake(float time)
    {
        // A second call mid-shake keeps the rest point from the first call, and the earlier
        // StopShake still fires at its own time.
        if (!IsShake)
            pos = transform.position;
        IsShake = true;
        Invoke("StopShake", time);
    }
    private void OnDestroy()
    {
        CancelInvoke();
    }
}
