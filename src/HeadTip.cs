using UnityEngine;
using DG.Tweening;

/// <summary>
/// A floating tip that fades and rises; auto-destroy tips schedule their own return to the pool.
/// </summary>
public class HeadTip : MonoBehaviour {

    Animator anim;
    public float AnimTime = 0;
    public float ExistTime = 0.5f;
    public float FadeTime = 0.5f;
    SpriteRenderer reander;
    Color color;
    public bool AutoDestory = true;
	void Awake()
    {
        anim = GetComponent<Animator>();
        reander = GetComponent<SpriteRenderer>();

    }
    
	void Start () {
		
	}
	
    public void Begin()
    {
        if (AutoDestory)
        {
            // Scheduled at each use, as a tip taken from the pool again is not woken. Total lifetime
            // is AnimTime+ExistTime+FadeTime plus a small margin, so the fade finishes before the
            // pool takes it back.
            Singleton<ObjectPool>.me.DestoryObject(gameObject, AnimTime + ExistTime + FadeTime + 0.02f);
        }
        // Alpha is reset because pooled objects come back faded out from the last use.
        color = reander.color;
        color.a = 1;
        reander.color = color;
        transform.localPosition = new Vector3(0, 0, 0);
        if (anim != null)
        {
            anim.SetTrigger("fire");
        }
        Invoke("Fade", AnimTime+ ExistTime);
    }
	// Update is called once per frame
	void Update () {
		
	}

    public void Fade()
    {
        reander.DOFade(0, FadeTime);
        transform.DOLocalMoveY(0.66f, FadeTime);
    }

    void OnDestroy()
    {
        CancelInvoke();
    }

}
