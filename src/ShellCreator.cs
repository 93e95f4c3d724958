/*
 * Spawns up to maxCount shells, one every interval seconds after Begin, at random points along
 * whichever edges top and bottom allow of a 10.8 by 19.2 area centred on this object. Each spawn
 * first shows a pooled warning prefab for one second at y = 8 or -8 on the chosen side.
 * DoCreateShell then creates ShellName at the queued point. Spawning waits while the game is
 * paused or the player is inactive, and a begun creator destroys itself when the room is cleared.
 */
using System.Collections.Generic;
using UnityEngine;

// 队形生成器
public class ShellCreator : MonoBehaviour
{
    public bool top; //能否在上面发射
    public bool bottom; //能否在下面发射
    public float border; // 边框宽度
    public float padding_top; // 上边偏移量
    public float padding_right; // 右边偏移量
    public float padding_bottom; // 下边偏移量
    public float padding_left; // 左边偏移量
    public float delayTime; // 延迟发射

    public float interval = 1.0f; // 发射间隔
    public int maxCount = 10; // 发射数目
    public int currentCount = 0; // 当前发射数目
    public string ShellName = ""; //原型Custom名

    private bool isBegin = false; //开始发射
    private float lastCreateTime; //上一次发射时间
    private float width = 10.8f; //地板宽度
    private float height = 19.2f; //地板高度
    /// <summary>
    /// Reused list of allowed edges, 1 for top and 2 for bottom, rebuilt on each GetRandomPos call.
    /// </summary>
    private List<int> tagList = new List<int>(); //标签表;
    /// <summary>
    /// Spawn points waiting out their warning delay. CreateEnemy appends and DoCreateShell takes
    /// from the front, so shells appear in request order.
    /// </summary>
    private List<Vector3> readyPositionList = new List<Vector3>();
    private GameObject tempGameObject;
    public void Begin()
    {
        currentCount = 0;
        lastCreateTime = Time.time;
        lastCreateTime += delayTime;
        // Backdating by interval makes the first spawn due delayTime after Begin. For example,
        // Begin at t = 3 with delayTime 2 and interval 1 gives lastCreateTime 4, so the first
        // spawn happens at t = 5.
        lastCreateTime -= interval;
        isBegin = true;
        // Subscribed here rather than in Start, so only a creator that has begun is destroyed on
        // room clear.
        LevelManager.me.OnRoomClear += OnPassLevel;
    }

    void Awake()
    {

    }

    public void OnPassLevel()
    {
        Destroy(gameObject);
    }

    void Start()
    {
        LevelManager.me.OnPause += Pause;
        LevelManager.me.OnResume += Resume;
    }

    void OnDestroy()
    {
        LevelManager.me.OnPause -= Pause;
        LevelManager.me.OnResume -= Resume;
        LevelManager.me.OnRoomClear -= OnPassLevel;
    }

    //暂停
    void Pause()
    {

    }

    //恢复
    void Resume()
    {
        // Adds the time elapsed since LevelManager.PauseTime to the schedule, which pushes the
        // next spawn back by that much.
        lastCreateTime += Time.time - LevelManager.me.PauseTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (LevelManager.me.IsPause)
            return;

        if (!isBegin)
            return;

        if (Time.time >= lastCreateTime + interval)
        {
            // Reaching maxCount stops spawning but keeps the creator alive until the room is
            // cleared.
            if (currentCount >= maxCount)
                return;

            if (!Player.me.gameObject.activeInHierarchy)
                return;
            CreateEnemy();
        }
    }
    public void CreateEnemy()
    {
        // The timer is reset when the spawn is requested, so the one-second warning delay does not
        // push later spawns back.
        lastCreateTime = Time.time;
        currentCount++;
        Vector3 readyPos = GetRandomPos();
        Vector3 tempPos = Vector3.zero;
        // The warning marker sits at y = 8 for points above zero and at -8 otherwise, at the spawn
        // point's x.
        if (readyPos.y > 0)
        {
            tempPos = new Vector3(readyPos.x, 8, readyPos.z);
        }
        else
        {
            tempPos = new Vector3(readyPos.x, -8, readyPos.z);
        }
        // The warning is returned to the pool after one second, which matches the Invoke delay
        // before the shell appears.
        Singleton<ObjectPool>.me.DestoryObject(Singleton<ObjectPool>.me.InstancePrefab("function/warning", tempPos), 1);
        Invoke("DoCreateShell", 1f);
        readyPositionList.Add(readyPos);
    }

    void DoCreateShell()
    {
        tempGameObject = Singleton<ObjectPool>.me.InstancePrefab(ShellName, readyPositionList[0]);
        readyPositionList.RemoveAt(0);
    }

    public Vector3 GetRandomPos()
    {
        tagList.Clear();
        if (top)
        {
            tagList.Add(1);
        }
        if (bottom)
        {
            tagList.Add(2);
        }
        if (tagList.Count <= 0)
        {
            // With neither edge enabled, the point falls back to the world origin, so the warning
            // shows at y = -8.
            return Vector3.zero;
        }

        int index = UnityEngine.Random.Range(0, tagList.Count); //标签索引
        int direction = tagList[index]; //当前的方位

        //2.根据标签生成一个点并返回
        switch (direction.ToString())
        {
            case "1": //上边
                return GetRandomTop();
            case "2": //下边
                return GetRandomBottom();
            default:
                return GetRandomTop();
        }
    }

    //在顶部生成随机位置点
    private Vector3 GetRandomTop()
    {
        // x is drawn between the area's left and right edges, inset by border and the side
        // paddings. For example, at x = 0 with border 0.5 and no padding, the range is -4.9 to
        // 4.9.
        float x = UnityEngine.Random.Range
        (
            transform.position.x - width / 2 + border + padding_left,
            transform.position.x + width / 2 - border - padding_right
        );
        // Half the area height above the centre, less border and padding_top; at y = 0 with border
        // 0.5 this gives 9.1.
        float y = transform.position.y + height / 2 - border - padding_top;
        float z = 0;
        return new Vector3(x, y, z);
    }
    //在底部生成随机位置点
    private Vector3 GetRandomBottom()
    {
        float x = UnityEngine.Random.Range
        (
            transform.position.x - width / 2 + border + padding_left,
            transform.position.x + width / 2 - border - padding_right
        );
        // Mirror of the top edge; at y = 0 with border 0.5 this gives -9.1.
        float y = transform.position.y - height / 2 + border + padding_bottom;
        float z = 0;
        return new Vector3(x, y, z);
    }
}
