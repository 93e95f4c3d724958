/*
 * Each test points StandIn.Engine.Reset at a fresh temporary folder, so Pref3 starts empty, and a
 * second Reset on the same folder reloads what Flush wrote. The tests write one value of each
 * type, read defaults from keys never written, and check DeleteAll both in memory and after a
 * reload.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// The save store's rules: a value set survives Flush and a reload of the saved file, a missing key
/// reads as its default, DeleteAll forgets everything.
/// </summary>
public class Pref3Tests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "pref3-" + Guid.NewGuid().ToString("N"));

    public Pref3Tests()
    {
        Directory.CreateDirectory(folder);
        StandIn.Engine.Reset(folder);
    }

    public void Dispose()
    {
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    [Fact]
    public void ValuesSurviveFlushAndReload()
    {
        Pref3.SetInt("coins", 1234);
        Pref3.SetString("guid", "a-b-c");
        Pref3.SetBool("has", true);
        Pref3.SetFloat("rate", 0.25f);
        // 6000000000 is above int.MaxValue, so this checks that a long is stored in full.
        Pref3.SetLong("time", 6000000000L);
        Pref3.Flush();

        // Resetting on the same folder drops the in-memory state, so the values read next come
        // from the flushed file.
        StandIn.Engine.Reset(folder);

        Assert.Equal(1234, Pref3.GetInt("coins"));
        Assert.Equal("a-b-c", Pref3.GetString("guid"));
        Assert.True(Pref3.GetBool("has"));
        Assert.Equal(0.25f, Pref3.GetFloat("rate"));
        Assert.Equal(6000000000L, Pref3.GetLong("time"));
        Assert.True(Pref3.HasKey("coins"));
    }

    [Fact]
    public void MissingKeysReadAsDefaults()
    {
        Assert.False(Pref3.HasKey("nothing"));
        Assert.Equal(0, Pref3.GetInt("nothing"));
        // The second argument is the value returned when the key is absent.
        Assert.Equal(7, Pref3.GetInt("nothing", 7));
        Assert.Equal("", Pref3.GetString("nothing"));
        Assert.False(Pref3.GetBool("nothing"));
        Assert.True(Pref3.GetBool("nothing", true));
        Assert.Equal(0f, Pref3.GetFloat("nothing"));
        Assert.Equal(0L, Pref3.GetLong("nothing"));
        Assert.Equal(5L, Pref3.GetLong("nothing", 5));
    }

    [Fact]
    public void DeleteAllForgetsEverythingAfterReloadToo()
    {
        Pref3.SetInt("coins", 10);
        Pref3.SetLong("time", 99);
        Pref3.Flush();

        // DeleteAll runs after a Flush, so the reload below checks that the saved file is cleared
        // too, not only memory.
        Pref3.DeleteAll();
        Assert.False(Pref3.HasKey("coins"));
        Assert.Equal(0L, Pref3.GetLong("time"));

        StandIn.Engine.Reset(folder);
        Assert.False(Pref3.HasKey("coins"));
        Assert.Equal(0, Pref3.GetInt("coins"));
    }
}
