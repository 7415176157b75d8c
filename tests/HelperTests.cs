/*
 * Runs once through the small menu helpers: the fps label, the frame-rate and sleep settings, and
 * the soft mask's cutoff with its M-key map toggle. It also checks the raycast filters that block
 * or pass taps, and that running "click Exit" returns false.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests
{
    [Fact]
    public void TheSmallHelpersDoTheirJobs()
    {
        Play.Menu();
        Assert.Equal(((int)(1 / Time.deltaTime)).ToString(), Play.Get<Text>("Fps").text);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.NotNull(Play.Find("Services"));
        Assert.NotNull(Play.Find("Prompt"));

        Play.Do("set CutOff 0.3");
        Assert.Equal(0.3f, Play.Get<RandomchaosLtd.SAUIM.SoftMaskScript>("Mask").CutOff);
        Play.Do("mouse 300 200", "key M");
        Assert.Equal(new Vector3(300, 200), Play.Find("Mask").transform.position);
        Assert.NotNull(Play.Find("Map"));
        Play.Do("key M");
        Assert.Null(Play.Find("Map"));
        // The mask's filter rejects every location, so taps go through it.
        Assert.False(Play.Get<GraphicIgnoreRaycast>("Mask").IsRaycastLocationValid(Vector2.zero, null));

        Play.Do("tap Background 10 10");
        Assert.True(Play.Logged("123123"));
        Assert.True(Play.Logged(Color.white.ToString()));
        var pixel = Play.Get<GetPixel>("Background");
        Assert.True(pixel.___IsRaycastLocationValid(Vector2.zero, null));
        // After that pixel is cleared, the same query fails, so the background's filter follows
        // its sprite's pixels.
        Play.Get<Image>("Background").sprite.texture.SetPixel(32, 32, Color.clear);
        Assert.False(pixel.___IsRaycastLocationValid(Vector2.zero, null));

        Assert.False(Commands.Run("click Exit"));
    }
}
