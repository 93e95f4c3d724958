/*
 * Makes a platform disappear: StartHide waits WaitTime seconds, then Hide plays the hide animation
 * and, after hideTime, calls the player's Xialuo and destroys the object.
 */
using DG.Tweening;
using UnityEngine;

public class Taijie : MonoBehaviour
{
    public float WaitTime = 2;
    public float hideTime = 0.625f;

    public Animator anim;
    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {

    }

    public void StartHide()
    {
        Invoke("Hide", WaitTime);
    }

    private void OnEnable()
    {
        // Each enabled instance replaces the shared Startup.me.taijie reference.
        Startup.me.taijie = this;
        anim.SetTrigger("idle");
    }

    void Hide()
    {
        anim.SetTrigger("hide");
        Invoke("PlayerXialuo", hideTime);
        Destroy(gameObject, hideTime);
    }

    void Update()
    {

    }

    public void PlayerXialuo()
    {
        Player.me.Xialuo();
    }

    void OnDestroy()
    {
        anim.SetTrigger("idle");
    }
}
