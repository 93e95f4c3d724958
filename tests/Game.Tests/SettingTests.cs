/*
 * The first test switches the language and checks that an open page's text and font change at once
 * and that the choice survives Start. The second test follows the sound switch through the music
 * and through a sound played by id. The third runs a whole program from a script file that ends in
 * quit, then starts again on the same saves to read what the program wrote when it ended.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Settings: the language switch re-reads every language text and is saved; the sound switch; what the
/// program's end saves.</summary>
public class SettingTests : GameBoot
{
    [Fact]
    public void ChangingTheLanguageRewritesTheTextsAndIsSaved()
    {
        Start();
        // BuChangPage is opened before the switch, so text already on screen must be rewritten in
        // place.
        Do("click Startup.OpenBuchangPage", "click Startup.OpenSettingPage", "wait 1");
        var claim = Startup.me.BuChangPage.GetComponentInChildren<Text>();
        Assert.Equal("Claim", claim.text);

        Do("click UI_Setting.ChangeLanguage");

        Assert.Equal("领取", claim.text);
        Assert.Same(Startup.me.font_zh, claim.font);
        Assert.Equal("音效：开", Startup.me.UI_Setting.Txt_Sound.text);
        Start();
        // Start reloads the save, so Language reads back the value the switch stored.
        Assert.Equal(2, Datapool.me.Language);
    }

    [Fact]
    public void TheMusicPlaysAndSoundOffSilencesItAndTheNextSoundAndOnRestoresThem()
    {
        EnterPastFirstStart();
        Assert.True(SoundManager.Me.bgm1.isPlaying);
        Assert.Equal("bg", SoundManager.Me.bgm1.clip.name);
        Do("click Startup.OpenSettingPage", "wait 1", "click UI_Setting.SoundSetting", "click Startup.playSound 4");
        // Sound off sets SoundSwitch to 0 and mutes the music; a sound played while off still
        // plays, but at volume 0.
        Assert.Equal(0, Datapool.me.SoundSwitch);
        Assert.Equal(0f, SoundManager.Me.bgm1.volume);
        AudioSource pick = SoundManager.Me.GetComponentsInChildren<AudioSource>().Single(a => a.name == "sound/4");
        Assert.True(pick.isPlaying);
        Assert.Equal(0f, pick.volume);

        Do("click UI_Setting.SoundSetting", "click Startup.playSound 4");
        // Turning sound on again puts the music back at 0.8 and plays the sound at full volume.
        Assert.Equal(0.8f, SoundManager.Me.bgm1.volume);
        Assert.Equal(1f, pick.volume);
    }

    [Fact]
    public void ASettingToggledIsKeptAfterTheProgramEnds()
    {
        Directory.CreateDirectory(Saves);
        var script = Path.Combine(Saves, "script.txt");
        // The script toggles the taptic switch and ends with quit and no Flush step, so the value
        // read afterwards must have been saved when the program ended.
        File.WriteAllLines(script, new[] { "wait 2", "click Startup.OpenSettingPage", "wait 1", "click UI_Setting.TapticSetting", "quit" });
        NewProcess(Saves);
        // Program.Main runs on a new process state with the saves folder and the script passed as
        // arguments.
        Program.Main(new[] { "--saves", Saves, "--script", script });

        Start();
        Assert.Equal(0, Datapool.me.TapTicSwitch);
    }
}
