/*
 * Plays stage 1 and later stages of scene 0 through StartStage. Sweets are moved with enter, the
 * clock with wait, and the device with gyro, tilt, shake and key. Results are read through object
 * paths, printed output, PlayerPrefs and the static fields of MeHands, CandyMachine and
 * InterstitialAd. EndRun puts a game on its end screen; the restart, home and end-screen tests
 * build on it.
 */
using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Jobs 5 to 10: tilting and shaking, sweets out, ads, the continue, the end screen, restart and home.</summary>
public class StageTests : Play
{
    /// <summary>
    /// Returns the angle between two rotations in degrees. It takes the dot product of the two
    /// quaternions, drops its sign because q and −q are the same rotation, and caps it at 1 so that
    /// rounding cannot push Acos out of range. The result is doubled because a quaternion holds
    /// half the angle. Example: two rotations 90° apart about one axis give a dot product of
    /// 0.7071, Acos gives 45°, and doubling gives 90°.
    /// </summary>
    static double Apart(Quaternion a, Quaternion b) =>
        2 * Math.Acos(Math.Min(1, Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w))) * 180 / Math.PI;

    /// <summary>
    /// One case per pose: three tilts, each with the gyroscope present or absent, and one held
    /// DownArrow key lasting 3 seconds.
    /// </summary>
    [Theory]
    [InlineData("gyro on", "tilt 1 0 0", "pright")]
    [InlineData("gyro off", "tilt -1 0 0", "pleft")]
    [InlineData("gyro off", "tilt 0 0 1", "pfront")]
    [InlineData("gyro on", "key DownArrow 3", "pback")]
    public void TiltTurnsTheJarTowardThePose(string device, string tilt, string pose)
    {
        Start();
        Do(device);
        StartStage();
        Do(tilt, "wait 1");
        // One second after the tilt, the jar must be within 6 degrees of the pose object's
        // rotation.
        Assert.True(Apart(At("hands/hand1/jar").rotation, At("hands/hand1/" + pose).rotation) < 6);
    }

    [Fact]
    public void ShakeMovesTheJarOutAndBack()
    {
        Start();
        StartStage();
        // The shake sets user acceleration for one frame only; the samples below then follow the
        // jar.
        Do("shake 0 -1.5");
        float highest = 0;
        // Thirty waits of 0.02 s cover 0.6 s. The highest local y reached must fall between 150
        // and 160, and by the end the jar must be back within 10 units of zeroPoint.
        for (int frame = 0; frame < 30; frame++)
        {
            Do("wait 0.02");
            highest = Math.Max(highest, At("hands/hand1/jar").localPosition.y);
        }
        Assert.InRange(highest, 150, 160);
        Assert.True(Vector3.Distance(At("hands/hand1/jar").position, At("hands/hand1/zeroPoint").position) < 10);
        Assert.Contains("sound rattle x1", Do("show hands/hand1/jar"));
        Assert.Contains("sound shake x1", Do("send hands ShakeIt", "show hands"));
    }

    [Fact]
    public void AllSweetsInTheTrashCompleteTheStage()
    {
        Start();
        StartStage();
        // Three sweets through the jar's exit give three exit sounds. The ten sent to the trash
        // then finish stage 1, which brings up the bubble and fills hand2's jar with 14.
        Assert.Contains("sound exit x3", Do("enter hands/hand1/jar/exit hands/hand1/jar/sweets 3", "show hands/hand1/jar/exit"));
        Do("enter trash hands/hand1/jar/sweets 10");
        Assert.True(Shown("bubble"));
        Assert.Equal(14, At("hands/hand2/jar/sweets").childCount);
        Do("wait 1");
        // A second later the bubble no longer exists, so At throws.
        Assert.Throws<ArgumentException>(() => At("bubble"));
        Assert.False(Shown("hands/hand1"));
        Assert.True(Shown("ui/ongame/lvl") && Shown("ui/trbg"));
        Assert.Equal("2", Text("ui/ongame/lvl/imge/txt"));
        Assert.Contains("anim go", Do("send ui/ongame/lvl GoLvlUp", "show ui/trbg"));
        Do("send ui/trbg Goon", "send hands/hand2/jar/jarhead MeOpened");
        Assert.False(Shown("ui/trbg") || Shown("ui/ongame/lvl"));
        Assert.Equal("19", Text("ui/ongame/timer/time/txt"));
        // Sweets that reach the floor also leave the jar: 14 − 2 = 12 remain, while
        // MeHands.sweetCount reads 10.
        Do("enter floor hands/hand2/jar/sweets 2");
        Assert.Equal(12, At("hands/hand2/jar/sweets").childCount);
        Assert.Equal(10, MeHands.sweetCount);
    }

    [Fact]
    public void InterstitialShowsOnStageFourAndFromTheEndScreen()
    {
        Start();
        // Before a stage starts, OpenAd prints nothing in the first 3.9 s.
        Assert.Equal("", Do("wait 3.9", "send ui/ongame/endUi OpenAd"));
        Do("wait 0.1");
        StartStage();
        // Jars alternate between the two hands, and each entry is the number of sweets that
        // empties the jar of the stage reached; index stage − 2 picks stage 1's jar and count for
        // stage 2.
        string[] jars = { "hand1", "hand2", "hand1", "hand2" };
        int[] sweets = { 10, 14, 17, 20 };
        for (int stage = 2; stage <= 5; stage++)
        {
            Do($"enter trash hands/{jars[stage - 2]}/jar/sweets {sweets[stage - 2]}", "wait 1");
            Assert.Equal("" + stage, Text("ui/ongame/lvl/imge/txt"));
            // Splitting on the ad text and subtracting one counts its occurrences. For example, "a
            // interstitial ad b" splits into 2 parts, giving 1. Only stage 4 may show the ad.
            Assert.Equal(stage == 4 ? 1 : 0, Do("send ui/ongame/lvl ShowAd").Split("interstitial ad").Length - 1);
        }
        // Once shown, the ad cannot be opened again until SetAd runs.
        Assert.Equal("", Do("send ui/ongame/endUi OpenAd"));
        Assert.Contains("interstitial ad", Do("send ui/ongame/lvl SetAd", "send ui/ongame/endUi OpenAd"));
        // A SetAd made while no ad fills is followed by another with fill back on, and only then
        // must OpenAd show the ad.
        InterstitialAd.fill = false;
        Do("send ui/ongame/lvl SetAd");
        InterstitialAd.fill = true;
        Assert.Contains("interstitial ad", Do("send ui/ongame/lvl SetAd", "send ui/ongame/endUi OpenAd"));
    }

    [Fact]
    public void FirstTimeOutOffersOneContinue()
    {
        Start();
        StartStage();
        // Escape during play leaves the game screen up.
        Do("key Escape");
        Assert.True(Shown("ui/ongame"));
        // The continue offer appears between 19.88 s and 19.98 s into the stage, replacing the
        // timer, and the jar still has its lid.
        Do("wait 19.88");
        Assert.False(Shown("ui/ongame/continue"));
        Do("wait 0.1");
        Assert.True(Shown("ui/ongame/continue"));
        Assert.False(Shown("ui/ongame/timer"));
        Assert.Contains("jarhead", Do("show hands/hand1/jar"));
        Do("send ui/ongame/continue EnableButton");
        Assert.True(Shown("ui/ongame/continue/objs/goon"));
        // Taking the continue plays a video ad and restarts the timer at 29. When that time runs
        // out, the end screen comes instead of a second offer.
        Assert.Contains("video ad", Do("tap ui/ongame/continue/objs/goon"));
        Assert.False(Shown("ui/ongame/continue"));
        Assert.Equal("29", Text("ui/ongame/timer/time/txt"));
        Do("wait 30");
        Assert.False(Shown("ui/ongame/continue"));
        Assert.True(Shown("ui/endbg") && Shown("ui/ongame/endUi"));
    }

    /// <summary>
    /// Ends a run with the given number of sweets out: it empties them into the trash, lets the 20
    /// s run out, sends Counted as the countdown's end would, and waits for the end screen.
    /// </summary>
    void EndRun(int sweets)
    {
        StartStage();
        Do($"enter trash hands/hand1/jar/sweets {sweets}", "wait 20", "send ui/ongame/continue/objs/cdwn/cdwn Counted", "wait 1");
    }

    [Fact]
    public void EndScreenSavesANewBestAndRaisesTheTotal()
    {
        // With a stored total of 40 and 3 sweets out, the run stores 3 as the best and 43 as the
        // total. The end screen still reads 40 until GetCounter, and 43 after 0.1 s.
        PlayerPrefs.SetInt("isweety", 40);
        Start();
        EndRun(3);
        Assert.True(Shown("ui/endbg") && Shown("ui/ongame/endUi"));
        Assert.Equal("1", Text("ui/ongame/endUi/lvl"));
        Assert.Equal("3", Text("ui/ongame/endUi/point/in"));
        Assert.Equal("40", Text("ui/ongame/endUi/sin"));
        Assert.Equal(3, PlayerPrefs.GetInt("ibest"));
        Assert.Equal(43, PlayerPrefs.GetInt("isweety"));
        Do("send ui/ongame/endUi HitBest");
        Assert.True(Shown("ui/ongame/endUi/newest") && Shown("ui/ongame/endUi/burst"));
        Assert.Equal("40", Text("ui/ongame/endUi/sin"));
        Do("send ui/ongame/endUi GetCounter", "wait 0.1");
        Assert.Equal("43", Text("ui/ongame/endUi/sin"));
        Do("send ui/ongame/endUi OpenHome", "wait 3");
        Assert.True(Shown("ui/ongame/endUi/home") && Shown("ui/ongame/endUi/restart"));
        // Three seconds after OpenHome, the home and restart buttons are shown and the stack has
        // objects in it.
        Assert.True(At("stack").childCount > 0);
    }

    [Fact]
    public void EndScreenWithoutABestCountsTheTotalUp()
    {
        // A stored best of 5 beats the run's 3, so no new-best badge shows and the total counts up
        // from 0 to 3.
        PlayerPrefs.SetInt("ibest", 5);
        Start();
        EndRun(3);
        Assert.Equal(5, PlayerPrefs.GetInt("ibest"));
        Do("send ui/ongame/endUi HitBest", "wait 0.1");
        Assert.False(Shown("ui/ongame/endUi/newest"));
        Assert.Equal("3", Text("ui/ongame/endUi/sin"));
    }

    [Fact]
    public void RestartPlaysStageOneInTheJarTheEndScreenFilled()
    {
        Start();
        EndRun(3);
        Do("send ui/ongame/endUi OpenHome", "wait 2");
        // Two seconds after OpenHome, hand2's jar holds 10 sweets; restart plays in that jar.
        Assert.Equal(10, At("hands/hand2/jar/sweets").childCount);
        Do("tap ui/ongame/endUi/restart");
        Assert.False(Shown("ui/endbg") || Shown("ui/ongame/endUi") || Shown("hands/hand1"));
        Assert.Equal(0, At("stack").childCount);
        // After a restart the timer reads 20 until the cover opens, against 19 just after MeOpened
        // elsewhere.
        Assert.Equal("20", Text("ui/ongame/timer/time/txt"));
        Assert.Contains("anim open", Do("show hands/hand2/jar/jarhead"));
        Do("send hands/hand2/jar/jarhead MeOpened", "wait 20");
        Assert.True(Shown("ui/ongame/continue"));
    }

    /// <summary>
    /// The three ways home: the end screen's home button, a Pressed message with back, and the
    /// Escape key.
    /// </summary>
    [Theory]
    [InlineData("tap ui/ongame/endUi/home")]
    [InlineData("send hands Pressed back")]
    [InlineData("key Escape")]
    public void HomeLoadsTheSceneAgainWithTheNewTotal(string command)
    {
        Start();
        EndRun(3);
        Do(command, "send ui/home EnablePlayBtn");
        Assert.True(Shown("ui/home") && Shown("ui/home/play"));
        Assert.False(Shown("ui/ongame"));
        // The reloaded home shows the stored total of 3. A second run of 2 then makes it 5, so the
        // total outlives the scene reload through PlayerPrefs.
        Assert.Equal("3", Text("ui/home/score/in"));
        EndRun(2);
        Assert.Equal("2", Text("ui/ongame/endUi/point/in"));
        Assert.Equal(5, PlayerPrefs.GetInt("isweety"));
    }

    [Fact]
    public void StageTableGivesTimeAndSweets()
    {
        Start();
        // Stage 29 gives 60 s and 50 sweets, and stage 30 gives 59 s.
        Do("send machine SetStages 29");
        Assert.Equal((60, 50), (MeHands.zoneTime, CandyMachine.candyCount));
        Do("send machine SetStages 30");
        Assert.Equal((59, 50), (MeHands.zoneTime, CandyMachine.candyCount));
        // Each stage from 31 to 59 is sent in turn, after which the time is 30. Stage 60 leaves it
        // at 30 as well.
        for (int stage = 31; stage <= 59; stage++)
            Do($"send machine SetStages {stage}");
        Assert.Equal(30, MeHands.zoneTime);
        Do("send machine SetStages 60");
        Assert.Equal(30, MeHands.zoneTime);
    }

    [Fact]
    public void ShuffledSweetIdsAreDistinct()
    {
        Start();
        var machine = At("machine").GetComponent<CandyMachine>();
        // GetIdArray is private, so it is reached by reflection with the instance and non-public
        // flags.
        MethodInfo getIdArray = typeof(CandyMachine).GetMethod("GetIdArray", BindingFlags.Instance | BindingFlags.NonPublic);
        for (int i = 0; i < 20; i++)
        {
            // Repeated 20 times because each call shuffles anew. The sorted result must equal 0 to
            // 27, so every id appears exactly once, and the first four ids must all be below 8.
            var ids = (int[])getIdArray.Invoke(machine, new object[] { 28, 28 });
            Assert.Equal(Enumerable.Range(0, 28), ids.OrderBy(id => id));
            Assert.All(ids.Take(4), id => Assert.True(id < 8));
        }
    }
}
