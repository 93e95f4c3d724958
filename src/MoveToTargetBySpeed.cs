#region
using System;
using UnityEngine;
#endregion


/// <summary>
/// The speed-based twin of MoveToTarget: moves its transform straight toward a target at a fixed
/// speed in units per second, so the trip takes distance / speed seconds.
/// </summary>
public class MoveToTargetBySpeed : MonoBehaviour
{
  private bool IsBegin;
  private Vector3 EndPos;
  private float Speed;
  public event Action OnComplete;


  /// <summary>
  /// Starts again from the current position, replacing any move still running.
  /// </summary>
  public void DOMove(Vector3 target, float speed)
  {
    EndPos = target;
    Speed = speed;
    IsBegin = true;
  }

  public void Stop()
  {
    IsBegin = false;
  }

  private void Update()
  {
    if (IsBegin)
    {
      float step = Speed * Time.deltaTime;
      float distance = Vector3.Distance(transform.position, EndPos);
      // Once the target is within this frame's step it snaps there, stops and raises OnComplete a
      // single time.
      if (distance <= step)
      {
        transform.position = EndPos;
        Stop();
        if (OnComplete != null)
          OnComplete();
      }
      else
      {
        transform.position = transform.position + (EndPos - transform.position).normalized * step;
      }
    }
  }
}
