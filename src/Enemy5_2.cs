/*
 * Second form of the armoured enemy, started by Enemy5_1.Break calling Bianshen. After the 1.2
 * second transform, ShowJiGuang opens the enemy to hits and shows Pao1 and Pao2. At the same time,
 * Rot1 to Rot4 tween the z rotation to 90, 0, −90 and 0, each step scheduled when the previous
 * tween ends. Recover then hides the Pao objects, disables this component and hands back to
 * Enemy5_1. With the default times the form lasts 1.2 + 4 × 5 = 21.2 seconds.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 盔甲怪
/// </summary>
public class Enemy5_2 : MonoBehaviour {
    public float rot1Time = 5;
    public float rot2Time = 5;
    public float rot3Time = 5;
    public float rot4Time = 5;

    private Enemy5_1 state1;
    private Animator anim;
    public GameObject Pao1;
    public GameObject Pao2;

    private Enemy enemy;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        state1 = GetComponent<Enemy5_1>();
        enemy = this.GetComponent<Enemy>();
    }

    private void OnDestroy()
    {
        // Stops the pending rotation chain from running after destruction.
        CancelInvoke();
    }

    public void Bianshen()
    {
        anim.SetTrigger("bianshen");
        Invoke("ShowJiGuang", 1.2f);
        Invoke("Rot1", 1.2f);
    }

    private void Rot1()
    {
        transform.DORotate(new Vector3(0, 0, 90), rot1Time, RotateMode.Fast);
        // The next step is delayed by this tween's own duration, so the rotations run back to
        // back.
        Invoke("Rot2", rot1Time);
    }

    private void Rot2()
    {
        transform.DORotate(new Vector3(0, 0, 0), rot2Time, RotateMode.Fast);
        Invoke("Rot3", rot2Time);
    }

    private void Rot3()
    {
        transform.DORotate(new Vector3(0, 0, -90), rot3Time, RotateMode.Fast);
        Invoke("Rot4", rot3Time);
    }

    private void Rot4()
    {
        transform.DORotate(new Vector3(0, 0, 0), rot4Time, RotateMode.Fast);
        Invoke("Recover", rot4Time);
    }

    private void Recover()
    {
        Pao1.SetActive(false);
        Pao2.SetActive(false);
        this.enabled = false;
        state1.enabled = true;
        state1.Recover();
    }

    private void ShowJiGuang()
    {
      enemy.OpenHit();
        Pao1.SetActive(true);
        Pao2.SetActive(true);
    }

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }
}
