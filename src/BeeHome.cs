/*
 * Spawns pooled bees while the player is within LookDistance, at most one every Interval seconds,
 * keeping no more than MaxNumber alive. Each new bee is tweened from the hive to the next entry of
 * TargetList in turn. Destroyed bees stay in beeList as Unity-null entries and are pruned through
 * DeleteList before each spawn check. Resume moves lastTime forward by the pause length so the
 * interval does not run out while paused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BeeHome : MonoBehaviour
{
     [Tooltip("两次放蜂间隔")]
    public float Interval = 1f;
    [Tooltip("距离多远开始放蜂")]
    public float LookDistance = 15;

    [Tooltip("最大总数")]
    public int MaxNumber = 3;

    [Tooltip("蜜蜂的血量")]
    public int Hp = 1;

    private float lastTime = float.MinValue;

    public List<Transform> TargetList = new List<Transform>();

    [HideInInspector]
    public List<Bee> beeList = new List<Bee>();
    public List<Bee> DeleteList = new List<Bee>();
    void Start()
    {
        LevelManager.me.OnPause += new Action(Pause);
        LevelManager.me.OnResume += new Action(Resume);
    }
    void OnDestroy()
    {
        LevelManager.me.OnPause -= new Action(Pause);
        LevelManager.me.OnResume -= new Action(Resume);
    }
    void Pause()
    {
    }
    void Resume()
    {
        lastTime += (Time.time - LevelManager.me.PauseTime);
    }

    int currentNumber = 0;
    Bee tempBee;
    void Update()
    {
        if (LevelManager.me.IsPause)
        {
            return;
        }
        if (Time.time > lastTime + Interval && LookDistance > Vector3.Distance(transform.position, Player.me.transform.position))
        {
            lastTime = Time.time;
            // Unity's overloaded null check finds destroyed bees. They are collected first and
            // removed afterwards so beeList is not changed while it is being iterated.
            for (int i = 0; i < beeList.Count; i++)
            {
                if (beeList[i] == null)
                {
                    DeleteList.Add(beeList[i]);
                }
            }
            for (int i = 0; i < DeleteList.Count; i++)
            {
                beeList.Remove(DeleteList[i]);
            }
            // DeleteList is reused across ticks and must be empty before the next scan.
            DeleteList.Clear();
            if (beeList.Count < MaxNumber)
            {
                Debug.Log(beeList.Count < MaxNumber);
                Create();
            }
        }
    }

    void Create()
    {
        // With an empty TargetList, or currentNumber past its end, no bee is spawned even when
        // below MaxNumber.
        if (TargetList.Count > currentNumber)
        {
            // The pooled prefab must carry a Bee component. It spawns at the hive and flies to its
            // target over its own MoveTime.
            tempBee = ObjectPool.me.InstancePrefab("bee", transform.position).GetComponent<Bee>();
            tempBee.MoveTo(TargetList[currentNumber].position, tempBee.MoveTime);
            beeList.Add(tempBee);
            currentNumber++;
            // currentNumber wraps at MaxNumber, or at the end of a shorter TargetList, so targets
            // past index MaxNumber-1 are never used.
            if (currentNumber == MaxNumber || currentNumber == TargetList.Count)
            {
                currentNumber = 0;
            }
        }
    }
}
