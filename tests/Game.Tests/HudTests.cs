using UnityEngine;
using Xunit;

/// <summary>The battle page's labels follow the fight.</summary>
public class HudTests : Battle
{
    [Fact]
    public void TheBattlePageShowsTheHpFallingWhenThePlayerIsHitAndItsPopupStaysPut()
    {
        EnterBattle(1);
        Assert.Equal("100 / 100", Get("text_hp.txt.text"));
        // Popup follows a target that no code sets: it stays where it is.
        Transform popup = Object.FindObjectOfType<Popup>().transform;
        Vector3 at = popup.position;
        Player.me.Shield = 0;
        Player.me.HitEnemy(GUtil.InstancePrefab("enemy/1_1/1_1", new Vector3(0, 50, 0)).GetComponent<Collider2D>());
        Do("wait 0.2");

        Assert.True(Player.me.Hp < 100);
        Assert.Equal(Player.me.Hp + " / 100", Get("text_hp.txt.text"));
        Assert.Equal(Player.me.Hp / 100f, (float)Get("image_hp.img.fillAmount"), 3);
        Assert.Equal(at, popup.position);
    }

    [Fact]
    public void AHeadTipTakenFromThePoolAgainGoesBackAfterItsTime()
    {
        EnterBattle(1);
        Startup.me.HeadPop.Tip("headtip/headtip_powerup");
        HeadTip tip = Object.FindObjectOfType<HeadTip>();
        Do("wait 1.5");
        Assert.False(tip.gameObject.activeSelf);

        Startup.me.HeadPop.Tip("headtip/headtip_powerup");
        Assert.Same(tip, Object.FindObjectOfType<HeadTip>());
        Do("wait 1.5");
        Assert.False(tip.gameObject.activeSelf);
    }
}
