/*
 * Switches this object's Animator between run and idle triggers, playing footstep sound on run
 * only when enabled and stopping it on idle.
 */
using UnityEngine;

public class UIPlayer : MonoBehaviour {
    [HideInInspector]
    public Animator anim;

    private void Awake() {
        // Cached in Awake so ToRun and ToIdle can use it.
        anim = GetComponent<Animator>();
    }

    private void Start() {

    }

    private void Update() {

    }
    public void ToRun() {
        if (Datapool.me.isPlayFootsteps) {
            Startup.me.playSound(1, 0, false, 1f);
        }
        anim.SetTrigger("run");
    }
    public void ToIdle() {
        Startup.me.StopSound(1, 0);
        anim.SetTrigger("idle");
    }
}
