/*
 * Counts boomerang ammo on this component, with no timer. The size comes from the gun level. Each
 * weapon OnFire spends a round unless a skill roll saves it, and firing closes at zero. AddNumber
 * returns rounds one at a time, up to the maximum, and reopens firing.
 */
using UnityEngine;

public class boomerangRold : MonoBehaviour {

    public int MaxNumber = 7;
    public int CurrentNumber;

    Weapon weapon;
    bool IsStartReload;

    void Awake()
    {
        // Replaces the inspector default of 7 with the gun level's size before the count is
        // filled.
        MaxNumber = (int)Datapool.me.selectGunLevelData.Desc3Number;
        CurrentNumber = MaxNumber;
        weapon = GetComponent<Weapon>();
        weapon.OnFire += OnFire;
    }

    public void OnDestroy()
    {
        weapon.OnFire -= OnFire;
    }

    void Start()
    {
        ReFrush();
        Startup.me.HeadPop.SetBulletNumber(CurrentNumber, MaxNumber);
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
            CurrentNumber--;
        }
        Startup.me.HeadPop.SetBulletNumber(CurrentNumber, MaxNumber);
        // Closes firing at zero, unlike CommonFireRold, which also starts a reload here.
        if (CurrentNumber <= 0)
        {
            Close();
        }
    }

    public void AddNumber()
    {
        if (CurrentNumber < MaxNumber)
        {
            CurrentNumber++;
        }
        Startup.me.HeadPop.SetBulletNumber(CurrentNumber, MaxNumber);
        // ReFrush tests MaxNumber, not the count, so any call reopens firing whenever the magazine
        // size is above zero.
        ReFrush();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
