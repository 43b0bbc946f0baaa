/*
 * Drives scene 0 from the home screen. Each test starts from empty PlayerPrefs, because the Play
 * constructor clears them, and stores any value the home must read before calling Start. It then
 * sends the messages the home's animations would send, such as EnablePlayBtn, EnableTuts or
 * EnableJar, and checks texts, shown objects and the stored keys: isweety for the total, audios
 * for mute and tutate for the finished tutorial.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 4: the home screen, sound, the tutorial and the start of a stage.</summary>
public class HomeTests : Play
{
    [Theory]
    [InlineData(1234567, "1,234,567")]
    [InlineData(4005, "4,005")]
    [InlineData(999, "999")]
    public void HomeShowsTheStoredTotalInCommaGroups(int total, string shown)
    {
        // The total is stored before Start so that the scene reads it as it is built; the text is
        // checked only after EnablePlayBtn.
        PlayerPrefs.SetInt("isweety", total);
        Start();
        Do("send ui/home EnablePlayBtn");
        Assert.Equal(shown, Text("ui/home/score/in"));
    }

    [Fact]
    public void SoundButtonMutesAndUnmutesAndIsRemembered()
    {
        Start();
        Assert.Contains("sprite muted", Do("tap ui/home/ops", "show ui/home/ops/in"));
        Assert.True(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("audios"));
        Assert.Contains("sprite sound", Do("tap ui/home/ops", "show ui/home/ops/in"));
        Assert.False(AudioListener.pause);
        // The third tap mutes again. Resetting pause by hand means the check after Start can only
        // pass if the muted state comes back from the stored audios value.
        Do("tap ui/home/ops");
        AudioListener.pause = false;
        Start();
        Assert.True(AudioListener.pause);
        Assert.Contains("sprite muted", Do("show ui/home/ops/in"));
    }

    [Fact]
    public void TutorialShowsOnFirstPlayOnly()
    {
        Start();
        // The tutorial is still hidden 0.1 s after EnableTuts and shown by 0.2 s.
        Do("send ui/home EnablePlayBtn", "send ui/home EnableOnlineBtn", "send ui/home EnableTuts", "wait 0.1");
        Assert.False(Shown("ui/home/tut"));
        Do("wait 0.1");
        Assert.True(Shown("ui/home/tut") && Shown("tand"));
        Assert.False(Shown("ui/home/play") || Shown("ui/home/online") || Shown("ui/home/ops") || Shown("ui/home/score"));
        Do("send tand TutOver");
        Assert.True(Shown("ui/home/tut/ready"));
        Do("tap ui/home/tut/ready");
        Assert.Equal(1, PlayerPrefs.GetInt("tutate"));
        Assert.True(Shown("ui/home/play") && Shown("ui/home/online") && Shown("ui/home/ops") && Shown("ui/home/score"));
        Assert.False(Shown("ui/home/tut"));
        // Once tand is gone, At throws ArgumentException, as Player.Find does for any path it
        // cannot follow.
        Assert.Throws<System.ArgumentException>(() => At("tand"));
        Start();
        // With tutate now stored, the same EnableTuts and a whole second of waiting bring no
        // tutorial.
        Do("send ui/home EnableTuts", "wait 1");
        Assert.False(Shown("ui/home/tut") || Shown("tand"));
    }

    [Fact]
    public void PlayFillsTheJarAndTheCoverStartsTheCountdown()
    {
        Start();
        // The scene holds 20 sweets under sweets0, and EnableJar puts 10 of them in the first jar.
        Assert.Equal(20, At("sweets0").childCount);
        Do("send ui/home EnableJar");
        Assert.Equal(10, At("hands/hand1/jar/sweets").childCount);
        Do("tap ui/home/play");
        Assert.True(Shown("ui/ongame"));
        Assert.False(Shown("ui/home"));
        Assert.Contains("anim open", Do("show hands/hand1/jar/jarhead"));
        Do("send hands/hand1/jar/jarhead MeOpened");
        Assert.Equal("19", Text("ui/ongame/timer/time/txt"));
        // The first ding comes 14 s after the cover opens. Four seconds later five have sounded,
        // one at each of 14, 15, 16, 17 and 18 s.
        Do("wait 13.9");
        Assert.Equal("06", Text("ui/ongame/timer/time/txt"));
        Assert.DoesNotContain("ding", Do("show hands"));
        Do("wait 0.1");
        Assert.Contains("sound ding x1", Do("show hands"));
        Do("wait 4");
        Assert.Equal("01", Text("ui/ongame/timer/time/txt"));
        Assert.Contains("sound ding x5", Do("show hands"));
    }
}
