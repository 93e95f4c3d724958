/*
 * Every frame, moves both the main camera and the UI camera on X to follow the scroll content, and
 * steers the main-page character toward the camera. Past RedDistance the character is jumped
 * StartDistance toward the camera, then tweened. Between GreendDistance and RedDistance it is
 * tweened and turned to face the camera. Below GreendDistance nothing new starts. isRunning keeps
 * ToRun from repeating, and OnStop, hooked to MoveToTargetBySpeed.OnComplete, sets idle and clears
 * the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MainViewMove : MonoBehaviour
{
    public RectTransform ScrollConten;
    //不移动的距离
    [Tooltip("不移动的距离")]
    public float GreendDistance = 3;
    //开始移动的距离
    [Tooltip("开始移动的距离")]
    public float RedDistance = 6;
    //距离远时从多少距离开始移动
    [Tooltip("距离远时从多少距离开始移动")]
    public float StartDistance = 6;
    public float Speed = 5;
    public ScrollRect scrollRect;
    private Camera mainCamera;
    private Camera UICam;
    private RectTransform target;
    private float tempDistance;
    private Vector3 direction;
    public bool isRunning = false;
    MoveToTargetBySpeed moveToTarget;
    void Start()
    {
        mainCamera = Startup.me.mainCamera;
        UICam = Startup.me.UiCamera;
    }

    // Update is called once per frame
    void Update()
    {
        //主UI相机和主摄像机联动
        mainCamera.transform.position = new Vector3(ScrollConten.anchoredPosition.x / -100, mainCamera.transform.position.y, mainCamera.transform.position.z);
        // Camera X is the content's anchored x divided by -100, so an x of -500 puts the cameras
        // at 5. The UI camera takes the main camera's Y and Z rather than its own.
        UICam.transform.position = new Vector3(ScrollConten.anchoredPosition.x / -100, mainCamera.transform.position.y, mainCamera.transform.position.z);

        if (Startup.me.UIPlayer1 != null && !Startup.me.isGoToTavern)
        {
            // Subscribes once, on the first frame UIPlayer1 exists, so OnStop is not added again
            // each frame.
            if (moveToTarget == null)
            {
                moveToTarget = Startup.me.UIPlayer1.GetComponent<MoveToTargetBySpeed>();
                moveToTarget.OnComplete += OnStop;
            }
            //设置主UI角色与摄像机的距离 以及方向并把他设置成看着自己
            tempDistance = Vector3.Distance(new Vector3(Startup.me.UIPlayer1.transform.position.x, 0, 0), new Vector3(mainCamera.transform.position.x, 0, 0));
            //大于红色区域距离 瞬间取向左还是向右 Main场景中 UI的主角会朝着Main相机移动 到一个距离后停止
            if (tempDistance > RedDistance)
            {
                // Distance is measured on X only. For example, with the player at x 20, the camera
                // at 5 and RedDistance 6, the distance is 15 and direction.x is negative. The
                // player jumps to 14 and faces left (scale -1), then tweens toward 5.
                direction = (mainCamera.transform.position - Startup.me.UIPlayer1.transform.position).normalized;

                if (direction.x < 0)
                {

                    Startup.me.UIPlayer1.transform.position = new Vector3(Startup.me.UIPlayer1.transform.position.x - StartDistance, Startup.me.UIPlayer1.transform.position.y, 0);
                    Startup.me.UIPlayer1.transform.localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    Startup.me.UIPlayer1.transform.position = new Vector3(Startup.me.UIPlayer1.transform.position.x + StartDistance, Startup.me.UIPlayer1.transform.position.y, 0);
                    Startup.me.UIPlayer1.transform.localScale = new Vector3(1, 1, 1);
                }

                moveToTarget.DOMove(new Vector3(mainCamera.transform.position.x, Startup.me.UIPlayer1.transform.position.y, Startup.me.UIPlayer1.transform.position.z), Speed);

                if (!isRunning)
                {
                    isRunning = true;
                    Startup.me.UIPlayer1.ToRun();
                }

            }
            //中间距离必须一直面朝镜头
            if (tempDistance >= GreendDistance && tempDistance < RedDistance)
            {
                // This tween is reissued every frame while the distance stays in this band. A jump
                // in the block above does not land here in the same frame, because the distance
                // was measured before the jump.
                moveToTarget.DOMove(new Vector3(mainCamera.transform.position.x, Startup.me.UIPlayer1.transform.position.y, Startup.me.UIPlayer1.transform.position.z), Speed);
                direction = (mainCamera.transform.position - Startup.me.UIPlayer1.transform.position).normalized;
                if (direction.x > 0)
                {
                    Startup.me.UIPlayer1.transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    Startup.me.UIPlayer1.transform.localScale = new Vector3(-1, 1, 1);
                }

                if (!isRunning)
                {
                    isRunning = true;
                    Startup.me.UIPlayer1.ToRun();
                }
            }
        }
    }

    public void OnStop()
    {


        Startup.me.UIPlayer1.ToIdle();
        isRunning = false;
        // PlayerArrivalTargetPos is called only when a UI is flagged open. Otherwise stopping just
        // sets the character to idle.
        if (Startup.me.isOpenUI)
        {
            Startup.me.PlayerArrivalTargetPos();
        }

    }

    public void OnMove()
    {
    }


}
