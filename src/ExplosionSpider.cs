/*
 * Spider that patrols vertically and then explodes. Init faces it by which side of x = 0 it stands
 * on, then starts a linear DOTween chain between y = MaxRange and y = −MaxRange. After
 * LateExplosion, Explosion plays "bomb" and pauses the tween. After another LateExplosion,
 * DoExplosion spawns an explosion credited to this Enemy and sends Die. With the defaults the
 * spider explodes 4 seconds after Start. OnDie shows the bomb and cancels pending invokes.
 */
using DG.Tweening;
using UnityEngine;

public class ExplosionSpider : MonoBehaviour {
  /// <summary>
  /// 爬射蜘蛛爬的时间
  /// </summary>
  [Tooltip("移动时间")]
    public float MoveTime = 2;
    [Tooltip("延迟爆炸时间")]
    public float LateExplosion = 2;
    /// <summary>
    /// 爬射速度
    /// </summary>
    [Tooltip("移动速度")]
    public float MoveSpeed = 3;
  /// <summary>
  /// 最大爬行范围
  /// </summary>
  private float MaxRange = 8;

  Tween tweener;
  Animator anim;
  // Use this for initialization
  void Start () {
	Init();anim=gameObject.GetComponent<Animator>();
	  Invoke("Explosion",LateExplosion);
	}

	// Update is called once per frame
	void Update () {
    }

  public void OnDie()
  {
    GetComponent<Enemy>().ShowBomb();
    CancelInvoke();
  }

  public void Init()
  {
    // A spider left of x = 0 keeps scale 1 and one on the right is mirrored.
    if (transform.position.x < 0)
      transform.localScale = new Vector3(1, 1, 1);
    else
      transform.localScale = new Vector3(-1, 1, 1);
    Move();
  }
  public void Move()
  {
    //爬射蜘蛛的路径需要固定
    if (transform.position.y < 8)
    {
      MoveToTop();
      return;
    }
    MoveToBottom();
    
  }

  /// <summary>
  /// 移动到顶部
  /// </summary>
  private void MoveToTop()
  {
    // The value returned is a duration, so speed stays at MoveSpeed whatever the start point. From
    // y = 2 to y = 8 at speed 3 takes 2 seconds.
    float distance = CalculateMoveTime(MaxRange);
    tweener = transform.DOMoveY(MaxRange, distance);
    // Each leg's completion starts the opposite leg, so the spider moves back and forth until the
    // tween is paused.
    tweener.OnComplete(MoveToBottom);
    tweener.SetEase(Ease.Linear);
  }

  /// <summary>
  /// 移动到底部
  /// </summary>
  private void MoveToBottom()
  {
    float distance = CalculateMoveTime(-MaxRange);
    tweener = transform.DOMoveY(-MaxRange, distance);
    tweener.OnComplete(MoveToTop);
    tweener.SetEase(Ease.Linear);
  }

  private float CalculateMoveTime(float range)
  {
    return Mathf.Abs(range-transform.position.y) / MoveSpeed;
  }

  /// <summary>
  /// 蜘蛛的爆炸特效与射击
  /// </summary>
  void Explosion()
  {
    anim.SetTrigger("bomb");
  // The spider stays still while the bomb animation plays before detonation.
  tweener.Pause();
  

    Invoke("DoExplosion", LateExplosion);
  }
  void DoExplosion()
  {
    GUtil.playSound("explosion");
    Singleton<ObjectPool>.me.InstancePrefab("effect/explosion",transform.position,Quaternion.Euler(0,0,0)).GetComponent<EnemyGet>().enemy = GetComponent<Enemy>();
    gameObject.SendMessage("Die",null);
  }
}
