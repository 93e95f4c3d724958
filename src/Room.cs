/*
 * A room at grid cell (x, y), linked to adjacent rooms through Up, Down, Left and Right. EnterRoom
 * creates or slides in the background with its item, sets up the four wall sides and fades the
 * sprites in. It then either opens the doors when IsCanPass is set, or calls LevelBegin and closes
 * them. Subclasses supply the combat through the virtual hooks, and Done counts the cleared room
 * and either finishes the level or reopens the doors. Delayed steps are Invoke calls by method
 * name, so those methods must keep their names.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Room : MonoBehaviour {
    public string BackGroundPath { get { return BackgroundPathPrefix; } }

    public string CoinName = "Item/coin1";
    public string ItemPath = "Level_Item/taijie";
    public string BackgroundPathPrefix = "levelbg/bg1";

    [HideInInspector]
    public E_RoomType roomType;

    public int x;
    public int y;
    /// <summary>
    /// Must be set before Open runs; Open compares its cell with this room's to leave the side
    /// toward it shut.
    /// </summary>
    public Room from;
    /// <summary>
    /// False locks the room: EnterRoom starts LevelBegin and closes the doors. True makes EnterRoom
    /// open them at once.
    /// </summary>
    protected bool IsCanPass;
    [HideInInspector]
    public GameObject bg;

    public Room Up;
    public Room Down;
    public Room Left;
    public Room Right;

    GameObject item;
    WallCtrlList wallCtrlList;
    Vector3 tempBgPos;
    /// <summary>
    /// Boss and enemy rooms start locked, and portal and skillpoint rooms start passable; any other
    /// type leaves IsCanPass as it was.
    /// </summary>
    public virtual void Init()
    {
        switch (roomType)
        {
            case E_RoomType.Boss:
                IsCanPass = false;
                break;
            case E_RoomType.enemy:
                IsCanPass = false;
                break;
            case E_RoomType.portal:
                IsCanPass = true;
                break;
            case E_RoomType.skillpoint:
                IsCanPass = true;
                break;
        }
    }

    /// <summary>
    /// Links target only when it sits exactly one cell away along one axis, with Up at y + 1. From
    /// (2, 3), a target at (3, 3) becomes Right, while a diagonal or distant cell is ignored.
    /// </summary>
    public void SetDoor(Room target)
    {
        if (target == null)
        {
            return;
        }
        if (target.x == x + 1 && target.y == y)
        {
            Right = target;
        }
        if (target.x == x - 1 && target.y == y)
        {
            Left = target;
        }
        if (target.x == x && target.y == y + 1)
        {
            Up = target;
        }
        if (target.x == x && target.y == y - 1)
        {
            Down = target;
        }
    }

    /// <summary>
    /// PlayerTarget is the value ChangeLevelMovePlayer returned. For left and right, the background
    /// starts at the player's x minus that value and tweens to x 0 in 0.2 s; with the player at x 5
    /// and -4 it starts at 9. For up and down, it starts 2.3 below the player's y and tweens to y
    /// 0. An existing bg is moved instead of being created again, and the item is parented to it so
    /// it slides along.
    /// </summary>
    public void BgMoveIn(float PlayerTarget, E_DoorDirection direction)
    {


        switch (direction)
        {
            case E_DoorDirection.up:
                tempBgPos = new Vector3(0, Player.me.transform.position.y - 2.3f, 0);
                if (!bg)
                {
                    bg = GUtil.InstancePrefab(BackGroundPath, tempBgPos);
                }
                else
                {
                    bg.transform.position = tempBgPos;
                }
                bg.transform.DOMoveY(0, 0.2f);
                break;
            case E_DoorDirection.right:
                tempBgPos = new Vector3(Player.me.transform.position.x - PlayerTarget, 0, 0);
                if (!bg)
                {
                    bg = GUtil.InstancePrefab(BackGroundPath, tempBgPos);
                }
                else
                {
                    bg.transform.position = tempBgPos;
                }
                
                bg.transform.DOMoveX(0, 0.2f);
                break;
            case E_DoorDirection.down:
                tempBgPos = new Vector3(0, Player.me.transform.position.y - 2.3f, 0);
                if (!bg)
                {
                    bg = GUtil.InstancePrefab(BackGroundPath, tempBgPos);
                }
                else
                {
                    bg.transform.position = tempBgPos;
                }
                bg.transform.DOMoveY(0, 0.2f);
                break;
            case E_DoorDirection.left:
                tempBgPos = new Vector3(Player.me.transform.position.x - PlayerTarget, 0, 0);

                if (!bg)
                {
                    bg = GUtil.InstancePrefab(BackGroundPath, tempBgPos);
                }
                else
                {
                    bg.transform.position = tempBgPos;
                }
                bg.transform.DOMoveX(0, 0.2f);
                break;
        }
        if (!item)
        {
            item = GUtil.InstancePrefab(ItemPath, tempBgPos);
        }
        else
        {
            item.transform.position = tempBgPos;
        }
        item.transform.parent = bg.transform;
    }

    /// <summary>
    /// Moves the player toward the entry side and returns the target passed to XTo or YTo, which
    /// BgMoveIn uses as its offset. Vertical entries make the rigidbody kinematic, play the fly
    /// trigger, call PlayerFlyToCenter after 0.2 s and call BeginPlayer after 1.2 s. Horizontal
    /// entries call BeginPlayer after 0.2 s. A current weapon with a CommonFireRold component is
    /// reloaded.
    /// </summary>
    public float ChangeLevelMovePlayer(E_DoorDirection direction)
    {
        Player.me.Reset();
        float moveNum = 0;
        switch (direction)
        {
            case E_DoorDirection.up:
                moveNum = -4;
                Player.me.rig.isKinematic = true;
                Player.me.YTo(moveNum, 0.2f);
                Invoke("BeginPlayer", 1.2f);

                Player.me.Flying = true;
                Player.me.anim.SetTrigger("fly");
                Invoke("PlayerFlyToCenter", 0.2f);
                break;
            case E_DoorDirection.right:
                moveNum = -4;
                Player.me.XTo(moveNum, 0.2f);
                Invoke("BeginPlayer", 0.2f);
                break;
            case E_DoorDirection.down:
                Player.me.rig.isKinematic = true;
                moveNum = 7.5f;
                Player.me.YTo(moveNum, 0.2f);
                Invoke("BeginPlayer", 1.2f);

                Player.me.Flying = true;
                Player.me.anim.SetTrigger("fly");
                Invoke("PlayerFlyToCenter", 0.2f);
                break;
            case E_DoorDirection.left:
                moveNum = 4;
                Player.me.XTo(moveNum, 0.2f);
                Invoke("BeginPlayer", 0.2f);
                break;
        }

        CommonFireRold rold = Player.me.currentWeapon.gameObject.GetComponent<CommonFireRold>();
        if (rold != null)
        {
            rold.Reloaded();
        }

        return moveNum;
    }

    public virtual void OnEnterLevel()
    {

    }

    /// <summary>
    /// A null LastRoom marks the first room entered: arrows are shown for each existing neighbour,
    /// bg and item are created at the origin without sliding, and the player is started and
    /// centred. Later rooms hide all arrows and play the moving transition instead.
    /// </summary>
    public void EnterRoom(E_DoorDirection direction)
    {
        Datapool.me.BossMaxHp = 0;

        OnEnterLevel();

        SpriteRenderer[] Allsr;
        if (LevelManager.me.LastRoom == null)
        {
            if (Up != null)
            {
                LevelManager.me.Arrow_up.SetActive(true);
            }
            if (Right != null)
            {
                LevelManager.me.Arrow_right.SetActive(true);
            }
            if (Down != null)
            {
                LevelManager.me.Arrow_down.SetActive(true);
            }
            if (Left != null)
            {
                LevelManager.me.Arrow_left.SetActive(true);
            }
            bg = GUtil.InstancePrefab(BackGroundPath, Vector3.zero);
            item = GUtil.InstancePrefab(ItemPath, Vector3.zero);
            item.transform.parent = bg.transform;
        }
        else
        {
            LevelManager.me.Arrow_up.SetActive(false);
            LevelManager.me.Arrow_right.SetActive(false);
            LevelManager.me.Arrow_down.SetActive(false);
            LevelManager.me.Arrow_left.SetActive(false);
            float playerMoveNum = ChangeLevelMovePlayer(direction);

            BgMoveIn(playerMoveNum, direction);
        }

        // bg must carry a WallCtrlList. Each side gets a door exactly when the neighbour on that
        // side exists, and after a left or right entry only the bottom side also receives the
        // closing trigger.
        wallCtrlList = bg.GetComponent<WallCtrlList>();
        if (direction == E_DoorDirection.left || direction == E_DoorDirection.right)
        {
            wallCtrlList.top.Init(Up != null, false);
            wallCtrlList.right.Init(Right != null, false);
            wallCtrlList.bottom.Init(Down != null, true);
            wallCtrlList.left.Init(Left != null, false);
        }
        else
        {
            wallCtrlList.top.Init(Up != null, false);
            wallCtrlList.right.Init(Right != null, false);
            wallCtrlList.bottom.Init(Down != null, false);
            wallCtrlList.left.Init(Left != null, false);
        }

        // Every sprite under bg, including the parented item, starts fully transparent and fades
        // to opaque over 0.2 s.
        Allsr = bg.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < Allsr.Length; i++)
        {
            var color = Allsr[i].color;
            color.a = 0;
            Allsr[i].color = color;
            Allsr[i].DOFade(1,0.2f);
        }

        if (LevelManager.me.LastRoom == null)
        {
            Player.me.Begin();
            LevelManager.me.SetPlayerToCenter();
        }

        if (IsCanPass)
        {
            Startup.me.UI_Progress.SetActive(false);
            Open();
        }
        else
        {
            // LevelBegin runs before the door animation closes 0.5 s later, while the closed
            // colliders are switched on immediately.
            Startup.me.UI_Progress.SetActive(true);
            LevelBegin();
            Invoke("Close", 0.5f);
            wallCtrlList.CollderClose();
        }
    }

    /// <summary>
    /// Cancels each Invoke pending on this room, such as Close, Open or BeginPlayer, so none of
    /// them runs after the room is destroyed.
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke();
    }

    public void PlayerFlyToCenter()
    {
        Player.me.FlyToCenter(1);
        Invoke("Idle", 1);
    }
    public void Idle()
    {
        Player.me.Flying = false;
        Player.me.anim.SetTrigger("idle");
    }

    public void Close()
    {
        Startup.me.playSound(36, 0, false);
        wallCtrlList.Close();
        wallCtrlList.CollderClose();
    }

    /// <summary>
    /// Starts with every side enabled and disables the one whose neighbouring cell equals from.
    /// With this room at (2, 2) and from at (2, 3), hasup becomes false, so the top side is not
    /// opened.
    /// </summary>
    public void Open()
    {
        bool hasup = true;
        bool hasright = true;
        bool hasdown = true;
        bool hasleft = true;

        if (from.x==x&&from.y==y+1)
        {
            hasup = false;
        }
        if (from.x == x+1 && from.y == y)
        {
            hasright = false;
        }
        if (from.x == x && from.y == y-1)
        {
            hasdown = false;
        }
        if (from.x == x-1 && from.y == y)
        {
            hasleft = false;
        }

        Startup.me.playSound(35, 0, false);
        wallCtrlList.Open(hasup, hasright, hasdown, hasleft);
    }

    public virtual void LevelBegin()
    {

    }

    public virtual void OnEnemyDie()
    {

    }

    /// <summary>
    /// Exit sequence after the level's last room. After one second the player faces the centre
    /// (scale x -1 when right of it) and flies to (0, 1.5) over one second, then rises to y 15 over
    /// two seconds.
    /// </summary>
    IEnumerator FinishLevel()
    {
        Player.me.Reset();
        Player.me.wall = null;
        Startup.me.HeadPop.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        if (Player.me.transform.position.x > 0)
        {
            Player.me.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            Player.me.transform.localScale = new Vector3(1, 1, 1);
        }
        Player.me.Flying = true;
        Player.me.rig.isKinematic = true;
        Player.me.anim.SetTrigger("fly");
        Player.me.transform.DOMove(new Vector3(0, 1.5f, 0),1f).SetEase(Ease.InOutQuad);
        yield return new WaitForSeconds(1f);
        Player.me.transform.DOMove(new Vector3(Player.me.transform.position.x, 15f, 0), 2).SetEase(Ease.InOutQuart);
    }

    /// <summary>
    /// Called by Clear. Each call raises doneRoom; once doneRoom reaches battleRoomNumber the level
    /// is finished, otherwise the doors reopen after 0.5 s.
    /// </summary>
    public void Done()
    {
        Pref3.Flush();

        LevelManager.me.doneRoom = LevelManager.me.doneRoom + 1;
      

        if (LevelManager.me.doneRoom >= LevelManager.me.battleRoomNumber)
        {
            Datapool.me.PassLevelAward();
            Startup.me.BloodWarning.SetActive(false);

            StartCoroutine(FinishLevel());

            Startup.me.UI_VictoryClearup.ShowClearUpPage(2, 1.1f);
            if(PlayerDataInfo.me.PassLevelNumber<LevelManager.me.CurrentLevelId)
            {
                PlayerDataInfo.me.PassLevelNumber = LevelManager.me.CurrentLevelId;
                GameCenterManager.me.SetCountLeaderboard(8, LevelManager.me.CurrentLevelId);
                Startup.me.UI_Achievement.Refresh();

                Pref3.Flush();
            }

            if (LevelManager.me.CurrentLevelId == 5 && Startup.me.UI_Prepare.GetComponent<PrepareUI>().mission.CurrentMissionId == 4)
            {
                Datapool.me.PassLevel5Num+=1;
                Pref3.Flush();
            }
        }
        else
        {
            Invoke("Open", 0.5f);
            // Datapool.me.level rises only when a room that does not finish the level and has an
            // even y is cleared.
            if (y % 2 == 0)
            {
                Datapool.me.level++;
            }
            GUtil.RandomBool(0.9f);
        }
    }

    public void OutRoom(E_DoorDirection direction)
    {
        BgMoveOut(direction);

    }

    public void DestoryBg()
    {
        Destroy(bg);
    }

    public void BeginPlayer()
    {
        Player.me.Begin();
    }

    /// <summary>
    /// Slides bg away opposite the exit direction, so leaving up moves it to y -14.94, and fades
    /// its sprites to transparent over 0.2 s; bg itself is not destroyed here.
    /// </summary>
    public void BgMoveOut(E_DoorDirection direction)
    {
        if (bg)
        {
            switch (direction)
            {
                case E_DoorDirection.up:
                    bg.transform.DOMoveY(-14.94f, 0.2f);
                    break;
                case E_DoorDirection.right:
                    bg.transform.DOMoveX(-10.8f, 0.2f);
                    break;
                case E_DoorDirection.down:
                    bg.transform.DOMoveY(14.94f, 0.2f);
                    break;
                case E_DoorDirection.left:
                    bg.transform.DOMoveX(10.8f, 0.2f);
                    break;
            }
            var Allsr = bg.GetComponentsInChildren<SpriteRenderer>();
            for (int i = 0; i < Allsr.Length; i++)
            {
                Allsr[i].DOFade(0, 0.2f);
            }
        }

    }
}
