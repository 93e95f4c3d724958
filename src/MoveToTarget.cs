/*
 * Moves the object in a straight line over a set time. DOMove records the start, target, duration
 * and start time. Update then interpolates by the elapsed fraction, snaps to the target once time
 * is up, and raises onComplete once. Calling DOMove during a move restarts it from the current
 * position.
 */
#region
using System;
using UnityEngine;
#endregion


public class MoveToTarget : MonoBehaviour
{
  private bool IsBegin;
  private Vector3 BeginPos;
  private Vector3 EndPos;
  private float MoveTime;
  private float BeginTime;
  public event Action onComplete;


  public void DOMove(Vector3 target, float time)
  {
    BeginPos = transform.position;
    EndPos = target;
    MoveTime = time;
    BeginTime = Time.time;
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
      if (Time.time > BeginTime + MoveTime)
      {
        // Snapping guarantees the object ends exactly on the target even if the last frame
        // overshoots.
        transform.position = EndPos;
        Stop();
        if (onComplete != null)
          onComplete();
      }
      else
      {
        // With a MoveTime of 0.5 and 0.25 seconds elapsed, s = 0.5 and the object sits halfway.
        float s = (Time.time - BeginTime) / MoveTime;
        Vector3 targetVec = Vector3.Lerp(BeginPos, EndPos, s);
        transform.position = targetVec;
      }
    }
  }
}
