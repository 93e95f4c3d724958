/*
 * Runs a magazine with timed reload for the weapon on the same object. The count lives in
 * Datapool.CurrentBulletNumber, the size comes from the gun level and the reload time from the
 * player's attributes. Each weapon OnFire spends a round unless a skill roll saves it. At zero,
 * firing is closed and Update tracks reload progress from LastReloadTime until Reloaded refills
 * the magazine and reopens firing. Pausing, jumping and a fast-reload skill move LastReloadTime so
 * that the same progress check covers all of them.
 */
using UnityEngine;

public class CommonFireRold : MonoBehaviour {

	public float LastReloadTime;

    Weapon weapon;
    bool IsStartReload;

    public float ReloadTime
    {
        get { return Player.me.AttrData.ReloadTime; }
    }

    public int MaxNumber
    {
        get { return (int)Datapool.me.selectGunLevelData.Desc3Number; }
    }

    public int CurrentNumber
    {
        get { return Datapool.me.CurrentBulletNumber; }
        set { Datapool.me.CurrentBulletNumber = value; }
    }



    /// <summary>
    /// Runs in Awake so the magazine is full and the OnFire handler is attached before any Start
    /// can fire the weapon.
    /// </summary>
    void Awake()
    {
        CurrentNumber = MaxNumber;
        weapon = GetComponent<Weapon>();
        weapon.OnFire += OnFire;
    }

    public void OnDestroy()
    {
        TunerEventMgr.me.removeEventListener(EventID.PlayerJump, OnPlayerJump);
        weapon.OnFire -= OnFire;
    }

    void Pause() { }
    void Resume() {
        // Adds the paused span to the reload start, so time spent paused does not count toward the
        // reload.
        LastReloadTime += Time.time - LevelManager.me.PauseTime;
    }

    void Start()
	{
        LevelManager.me.OnPause += Pause;
        LevelManager.me.OnResume += Resume;
        ReFrush();
        Startup.me.HeadPop.SetBulletNumber(CurrentNumber, MaxNumber);
        TunerEventMgr.me.addEventCallBack(EventID.PlayerJump, OnPlayerJump, true);
    }

    void ReFrush()
    {
        if (MaxNumber > 0)
        {
            Open();
        }
        else
        {
            Close();
        }
    }

    void Open()
    {
        Player.me.SetIsHaveBullet(true);
        weapon.IsCanFire = true;
    }

    void Close()
    {
        Player.me.SetIsHaveBullet(false);
        weapon.IsCanFire = false;
    }

    public void OnFire()
    {
        if (!GUtil.RandomBool(Player.me.Skill_DontSubtractBulletRate))
        {
            CurrentNumber -= 1;
        }
        Startup.me.HeadPop.SetBulletNumber(CurrentNumber, MaxNumber);
        if (CurrentNumber <= 0)
        {
            Close();
            StartReload();
        }
    }

    public void StartReload()
    {
        // Backdates the start by a share of the reload time: with ReloadTime 2 and a rate of 0.5,
        // progress begins at 50% and the reload ends after 1 s.
        LastReloadTime = Time.time - ReloadTime * Player.me.Skill_NextReloadFastRate;
        IsStartReload = true;
        SetArow(0);
    }
    void SetArow(float percent) {
        Startup.me.HeadPop.SetReloadPercent(percent);
    }

    public void Reloaded()
    {
        IsStartReload = false;
        CurrentNumber = MaxNumber;
        Open();
        Startup.me.HeadPop.SetBulletNumber(CurrentNumber, MaxNumber);
    }

    public void OnPlayerJump(int id, object obj)
    {
        if (IsStartReload)
        {
            // Moving the start earlier shortens the remaining reload by the skill's amount for
            // each jump.
            LastReloadTime -= Player.me.Skill_ReloadJumpSubtractTime;
        }
    }

	void Update()
    {
        if (IsStartReload)
        {
            if (Time.time >= LastReloadTime + ReloadTime)
            {
                if (Player.me.Skill_NextReloadFastRate != 0)
                {
                    LastReloadTime -= ReloadTime * Player.me.Skill_NextReloadFastRate;
                }
                Player.me.Skill_NextReloadFastRate = 0;
                Reloaded();
            }
            else
            {
                // Progress fraction: 1 s into a 2 s reload shows 0.5 on the bar.
                SetArow((Time.time - LastReloadTime) / ReloadTime);
            }
        }
    }
}
