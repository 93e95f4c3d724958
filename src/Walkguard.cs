/*
 * Patrols between x = −edge and x = +edge, picking a new random y in [minY, maxY] each time it
 * turns. Update moves at speed toward the target. Within one frame's step of it, Turn stops
 * movement, DoTurn swaps sides after 0.8 seconds and GoMove resumes after 1.2 seconds. IsMoving is
 * the outside pause set by PauseMove and ResumeMove. IsCanMove is the pause during a turn.
 */
using UnityEngine;

public class WalkGuard : MonoBehaviour {
    public float speed = 1f;
    public float edge = 3;
    private bool IsMoving = true;
    private bool IsCanMove = true;
    public float minY = -8f;
    public float maxY = 8f;
    private float targetX;
    private float targetY;

    void Start()
    {
      // Targets are world coordinates, not offsets from the starting position.
      targetY = Random.Range(minY, maxY);
      transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        targetX = -edge;
        transform.localScale = new Vector3(1, 1, 1);
    }
    void Update()
    {
        if (IsMoving && IsCanMove)
        {
            transform.position += (new Vector3(targetX, targetY, 0) - transform.position).normalized * Time.deltaTime * speed;
            // The threshold is one frame's step, so the guard can't step past the target and
            // oscillate.
            if (Vector3.Distance(transform.position, new Vector3(targetX, targetY, 0)) < speed * Time.deltaTime)
            {
                Turn();
            }
        }
    }

    public void PauseMove()
    {
      // Cancelling during a turn drops the pending DoTurn. The target stays unchanged, so once
      // resumed the guard starts a new turn as soon as Update finds it within one step of that
      // target.
      CancelInvoke();
        IsMoving = false;
    }

    public void ResumeMove()
    {
        // Clears the turn pause that GoMove would have cleared if PauseMove cancelled it.
        if (!IsCanMove)
        {
            GoMove();
        }
        IsMoving = true;
    }

    private void DoTurn()
    {
        // An exact comparison works here because targetX is only ever set to edge or −edge.
        if (targetX == edge)
        {
            targetY = Random.Range(minY, maxY);
            targetX = -edge;
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            targetY = Random.Range(minY, maxY);
            targetX = edge;
            transform.localScale = new Vector3(1, 1, 1);
        }
    }

    private void Turn()
    {
        IsCanMove = false;
        Invoke("DoTurn", 0.8f);//转身的动画时长
        Invoke("GoMove", 1.2f);//完全转身需要的时长
    }

    private void GoMove()
    {
        IsCanMove = true;
    }

    private void OnDestroy()
    {
        CancelInvoke();
    }
}
