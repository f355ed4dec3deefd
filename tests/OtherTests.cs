/*
 * Covers smaller scripts: the text-asset print, gyro camera control, spinning and scaling objects,
 * key logging, the ad dislike bridge and the Gate scene's lock. Each test reads back objects,
 * PlayerPrefs or the captured console log.
 */
using ByteDance.Union;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherTests
{
    /// <summary>
    /// Needs no members; the test only checks that this exact instance reaches the bridge.
    /// </summary>
    class Listener : IDislikeInteractionListener { }

    [Fact]
    public void SendFiles_prints_the_text_asset_lines_joined()
    {
        var log = Game.Reset();
        Game.Do("load Base", "wait 0.1");
        Assert.Contains("1/香蕉皮/1/果皮容易腐烂，属于#2/废电池/2/", log.ToString());
    }

    [Fact]
    public void Gyro_turns_the_camera_animations_move_and_key_A_is_logged()
    {
        var log = Game.Reset();
        Game.Do("load Shanghai", "wait 0.1", "gyro 0.5 0 0", "wait 1");
        Assert.NotEqual(0f, Game.Find<Camera>("Camera").transform.localRotation.x);
        // A leading bracket matches the (x, y, z) format of the stub's Vector3.ToString.
        Assert.StartsWith("(", Game.Find<Text>("GyroText").text);
        Game.Do("load Loading", "wait 1");
        Assert.NotEqual(0f, Game.Find<Rot>("Spinner").transform.localRotation.z);
        Game.Do("load Base", "wait 0.2", "key A");
        Assert.True(Game.Find<ScaleMesh>("Logo").transform.localScale.y > 1);
        Assert.Contains("AAADown", log.ToString());
    }

    [Fact]
    public void AdDislike_opens_the_dialog_and_hands_on_the_listener_through_the_bridge()
    {
        // The bridge records each method call by name with its arguments, in call order.
        var bridge = new AndroidJavaObject("DislikeAd");
        var listener = new Listener();
        var ad = new AdDislike(bridge);
        ad.ShowDislikeDialog();
        ad.SetDislikeInteractionCallback(listener);
        Assert.Equal(("showDislikeDialog", 0), (bridge.calls[0].method, bridge.calls[0].args.Length));
        Assert.Equal("setDislikeInteractionCallback", bridge.calls[1].method);
        // The listener is not handed over directly; it is wrapped in a DislikeInteractionCallback
        // that keeps it in its listener field.
        Assert.Same(listener, Assert.IsType<DislikeInteractionCallback>(bridge.calls[1].args[0]).listener);
    }

    [Fact]
    public void Lock_is_refused_and_ends_in_Over()
    {
        Game.Reset();
        Game.Do("load Gate", "wait 0.5");
        Assert.Equal("Over", Game.Scene);
        Assert.Equal("Over", PlayerPrefs.GetString("Over"));
    }

    [Fact]
    public void WWWW_stays_shut_without_the_token()
    {
        Game.Reset();
        Game.Do("load Gate");
        // Lock is switched off before any time passes, so Gate must still be the active scene half
        // a second later.
        GameObject.Find("Lock").SetActive(false);
        Game.Do("wait 0.5");
        Assert.Equal("Gate", Game.Scene);
    }
}
