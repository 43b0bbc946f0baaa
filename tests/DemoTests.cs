/*
 * Tests the two effect demos by starting scenes 1 and 2 through Play and pressing T, which flips a
 * setting on the static Beautify.instance and rewrites the Beautify label. Each press is a
 * one-frame key press, so the second press must bring back the first state.
 */
using BeautifyEffect;
using UnityEngine;
using Xunit;

/// <summary>Jobs 11 and 12: the two effect demos.</summary>
public class DemoTests : Play
{
    [Fact]
    public void DemoOneTogglesBeautifyRollsTheCameraAndKeepsTheSphereInRange()
    {
        Start(1);
        Do("key T");
        Assert.False(Beautify.instance.enabled);
        Assert.Equal("Beautify OFF", Text("Beautify"));
        Do("key T");
        Assert.True(Beautify.instance.enabled);
        Assert.Equal("Beautify ON", Text("Beautify"));
        float roll = At("Main Camera").localEulerAngles.z;
        Do("wait 3");
        // Over three seconds the camera's z roll must grow by 30 degrees, give or take 0.1, which
        // is about 10 degrees a second.
        Assert.InRange(At("Main Camera").localEulerAngles.z - roll, 29.9f, 30.1f);
        float farthest = 0;
        for (int second = 0; second < 30; second++)
        {
            Do("wait 1");
            Assert.InRange(At("Sphere").position.z, -1, 10);
            farthest = System.Math.Max(farthest, At("Sphere").position.z);
        }
        // Staying between −1 and 10 is not enough: in one of the thirty one-second samples the
        // sphere must also pass z = 8, so it is seen to move.
        Assert.True(farthest > 8);
    }

    [Fact]
    public void DemoTwoTogglesTransparencySupport()
    {
        Start(2);
        Do("key T");
        Assert.True(Beautify.instance.depthOfFieldTransparencySupport);
        Assert.Equal("Beautify (DoF transparency support is ON)", Text("Beautify"));
        Do("key T");
        Assert.False(Beautify.instance.depthOfFieldTransparencySupport);
        Assert.Equal("Beautify (DoF transparency support is OFF)", Text("Beautify"));
    }
}
