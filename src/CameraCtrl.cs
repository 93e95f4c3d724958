using UnityEngine;
using DG.Tweening;
/// <summary>
/// Camera moved by a Bullet component; Begin and Stop only toggle its speed.
/// </summary>
public class CameraCtrl : MonoBehaviour
{
    public static CameraCtrl me;
    public float speed = 2;
    Bullet move;
    void Awake()
    {
        me = this;
        move = GetComponent<Bullet>();
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Begin()
    {
        // Already moving, so the current speed is kept rather than reset.
        if (move.mSpeed > 0)
        {
            return;
        }
        move.mSpeed = speed;
    }

    public void Stop()
    {
        // Already stopped; nothing to change.
        if (move.mSpeed <= 0)
        {
            return;
        }
        move.mSpeed = 0f;
    }
}
