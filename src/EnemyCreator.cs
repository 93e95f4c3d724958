/*
 * Spawns enemies for a room. Begin resets the counters, primes the timer and subscribes to room
 * clear. Update calls CreateEnemy once per interval while fewer than maxCount have been made,
 * fewer than liveMax are alive and the player is active. CreateEnemy picks a position, shows an
 * intro marker and queues the position. After CreatePrepareTime, DoCreateEnemy spawns the enemy
 * and links it back here. OnRemove updates the counts, reports deaths to the Room and destroys the
 * spawner after maxCount deaths.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class EnemyCreator : MonoBehaviour {
  public bool DoNotRandom;
  public bool IsBoss;
  public bool IsCount = true;
  #region 生成在上下左右的权限
  public bool top;
  public bool right = true;
  public bool bottom;
  public bool left;
  #endregion
  /// <summary>
  /// Extra inset added on top of each padding on every side.
  /// </summary>
  private float border = 1f;
  #region 边际
  public float padding_top = 0.73f;
  public float padding_right = 0.73f;
  public float padding_bottom = 4.82f;
  public float padding_left = 0.55f;
  #endregion
  public float interval = 1f;
  public float delayTime;
  public int liveMax = 2;
  [HideInInspector]
  public int liveCount;
  public int maxCount = 10;

  /// <summary>
  /// Spawn area of 10.8 × 19.2 units, centred on this object's position.
  /// </summary>
  private float width = 10.8f;
    private float height = 19.2f;
    private List<int> tagList = new List<int>();
    /// <summary>
    /// Queue of positions waiting for DoCreateEnemy. Every Invoke uses the same CreatePrepareTime,
    /// so spawns fire in the order they were queued and index 0 matches the oldest.
    /// </summary>
    private List<Vector3> readyPositionList = new List<Vector3>();
  public string EnemyName = "";
  [HideInInspector]
  public int dieCount;
  public int currentCount;
  private bool isBegin;
  public Room level;

  private float lastCreateTime;
  public float CreatePrepareTime = 1;
  private void Awake() {
  }

  public void OnPassLevel()
  {
    Destroy(this.gameObject);
    //通关之后应该销毁掉，防止gameobject创建造成错误
  }

  /// <summary>
  /// 开始刷怪
  /// </summary>
  public void Begin()
  {
    dieCount = 0;
    currentCount = 0;
    liveCount = 0;
    // With delayTime 2 and interval 1 and Begin at t = 10, lastCreateTime becomes 11, so the first
    // spawn comes at t = 12. With a delayTime of 0 the first spawn is immediate.
    lastCreateTime = Time.time;
    lastCreateTime += delayTime;
    lastCreateTime -= interval;
    isBegin = true;
    //通关之后应该销毁掉，防止gameobject创建造成错误
    LevelManager.me.OnRoomClear += OnPassLevel;
  }
  void Start () {
    LevelManager.me.OnPause += Pause;
    LevelManager.me.OnResume += Resume;
  }

  private void OnDestroy()
  {
    CancelInvoke();
    LevelManager.me.OnPause -= Pause;
    LevelManager.me.OnResume -= Resume;
    LevelManager.me.OnRoomClear -= OnPassLevel;
  }

  void Pause()
  {

  }

  void Resume()
  {
    // Adds the paused duration so the spawn timer doesn't catch up right after a pause.
    lastCreateTime += Time.time - LevelManager.me.PauseTime;
  }

  void Update () {
    if (LevelManager.me.IsPause)
    {
      return;
    }
    if (!isBegin)
        return;
    if (Time.time >= lastCreateTime + interval)
    {
      if (currentCount >= maxCount)
        return;
      if (liveCount >= liveMax)
        return;
      if (!Player.me.gameObject.activeInHierarchy)
      {
        return;
      }
          CreateEnemy();
    }
  }
    public void CreateEnemy()
    {
        // Both counts go up when a spawn is scheduled, not when the enemy appears, so liveMax also
        // limits enemies still in their intro.
        lastCreateTime = Time.time;
        currentCount++;
        liveCount++;
    Vector3 position = GetRandomPos();
    
    if (IsBoss)
    {
      // The intro marker is returned to the pool after CreatePrepareTime, when the enemy appears
      // in its place.
      Singleton<ObjectPool>.me.DestoryObject(Singleton<ObjectPool>.me.InstancePrefab("function/BOSS_intro",position ), CreatePrepareTime);
    }
    else
    {
      Singleton<ObjectPool>.me.DestoryObject(Singleton<ObjectPool>.me.InstancePrefab("function/enemy_intro",position), CreatePrepareTime);
    }
    Invoke("DoCreateEnemy", CreatePrepareTime);
    readyPositionList.Add(position);
    
  }

  private GameObject tempGameObject;
  private Enemy tempEnemy;
  private void DoCreateEnemy()
  {
    tempGameObject = Singleton<ObjectPool>.me.InstancePrefab(EnemyName, readyPositionList[0]);
    tempEnemy = tempGameObject.GetComponent<Enemy>();
    // Only a spawned object with an Enemy component gets its boss flag, counting flag and creator
    // link.
    if (tempEnemy)
    {
      tempEnemy.IsBoss = IsBoss;
      tempEnemy.IsCount = IsCount;
      tempEnemy.creator = this;
    }
    readyPositionList.RemoveAt(0);
  }

  
  
  public void OnRemove()
    {
        // The guard keeps liveCount from going negative when there are more removals than spawns.
        if (liveCount > 0)
        {
            liveCount--;
            dieCount++;
            if (IsCount)
            {
                level.OnEnemyDie();
            }
            // Destruction runs OnDestroy, which removes all the LevelManager subscriptions.
            if (dieCount >= maxCount)
            {
                Destroy(this.gameObject);
            }
        }
    }

  private Vector3 tempVec;

  /// <summary>
  /// 随机的方式更新出怪坐标
  /// </summary>
  /// <returns></returns>
      public Vector3 GetRandomPos()
    {
    // Returns the inset bottom-left corner. For a spawner at the origin this is x = −5.4 + 0.55 +
    // 1 = −3.85 and y = −9.6 + 4.82 + 1 = −3.78.
    if (DoNotRandom)
    {
      return new Vector3(transform.position.x - width / 2 + padding_left + border, transform.position.y - height / 2 + padding_bottom + border, 0);
    }
    tagList.Clear();
        if (top)
            tagList.Add(1);
        if (right)
            tagList.Add(2);
        if (bottom)
            tagList.Add(3);
        if (left)
            tagList.Add(4);
        // With no side enabled this returns the world origin, not a point relative to the spawner.
        if (tagList.Count <= 0)
            return Vector3.zero;
        // Picks one enabled side with equal odds. Sides are tagged 1 to 4 for top, right, bottom
        // and left.
        int r = UnityEngine.Random.Range(0, tagList.Count);
        int index = tagList[r];
        switch (index.ToString())
        {
            case "1":
                return GetRandomTop();
            case "2":
                return GetRandomRight();
            case "3":
                return GetRandomBottom();
            case "4":
                return GetRandomLeft();
            default:
                return GetRandomRight();
        }
    }

    private Vector3 GetRandomTop()
    {
        // Gives a random x across the inset width at the top edge. For a spawner at the origin, y
        // = 9.6 − 0.73 − 1 = 7.87.
        tempVec.x = UnityEngine.Random.Range(transform.position.x - width / 2 + padding_left + border, transform.position.x + width / 2 - padding_right - border);
        tempVec.y = transform.position.y + height / 2 - padding_top - border;
        tempVec.z = 0;
        return tempVec;
    }
    private Vector3 GetRandomBottom()
    {
        tempVec.x = UnityEngine.Random.Range(transform.position.x - width / 2 + padding_left + border, transform.position.x + width / 2 - padding_right - border);
        tempVec.y = transform.position.y - height / 2 + padding_bottom + border;
        tempVec.z = 0;
        return tempVec;
    }
    private Vector3 GetRandomLeft()
    {
        tempVec.x = transform.position.x - width / 2 + padding_left + border;
        tempVec.y = UnityEngine.Random.Range(transform.position.y + height / 2 - padding_top - border, transform.position.y - height / 2 + padding_bottom + border);
    tempVec.z =0;
        return tempVec;
    }
    private Vector3 GetRandomRight()
    {
        // Gives x at the inset right edge, 5.4 − 0.73 − 1 = 3.67 for a spawner at the origin, and
        // a random y between the top and bottom insets.
        tempVec.x = transform.position.x + width / 2 - padding_right - border;
        tempVec.y = UnityEngine.Random.Range(transform.position.y + height / 2 - padding_top - border, transform.position.y - height / 2 + padding_bottom + border);
    tempVec.z = 0;
        return tempVec;
    }
}
